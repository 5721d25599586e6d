using System;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace LGSE
{
    /// <summary>
    /// An avatar clip that AvatarBlendedAnimation can play alongside built-in and custom ones.
    /// It plays the AvatarAnimation it is given.
    /// </summary>
    public class AvatarAnimationEx
    {
        AvatarAnimation animation;

        public AvatarAnimationEx(AvatarAnimation animation)
        {
            this.animation = animation;
        }

        /// <summary>
        /// Bone transforms at CurrentPosition, one for each avatar bone.
        /// </summary>
        public ReadOnlyCollection<Matrix> BoneTransforms
        {
            get
            {
                return animation.BoneTransforms;
            }
        }

        public TimeSpan CurrentPosition
        {
            get
            {
                return animation.CurrentPosition;
            }
            set
            {
                animation.CurrentPosition = value;
            }
        }

        public TimeSpan Length
        {
            get
            {
                return animation.Length;
            }
        }

        /// <summary>
        /// Moves the clip on by elapsedAnimationTime, wrapping when loop is set.
        /// </summary>
        public void Update(TimeSpan elapsedAnimationTime, bool loop)
        {
            animation.Update(elapsedAnimationTime, loop);
        }
    }
}
