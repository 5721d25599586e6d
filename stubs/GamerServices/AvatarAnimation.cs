// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.AvatarAnimation.

using System;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// A built-in avatar animation. Every preset lasts Length and holds the avatar in its bind
    /// pose (identity bone transforms); only the position in the clip moves.
    /// </summary>
    public class AvatarAnimation
    {
        /// <summary>
        /// The length of every preset.
        /// </summary>
        static readonly TimeSpan PresetLength = TimeSpan.FromSeconds(3);

        TimeSpan currentPosition;
        ReadOnlyCollection<Matrix> boneTransforms;

        public AvatarAnimation(AvatarAnimationPreset animationPreset)
        {
            Matrix[] bones = new Matrix[AvatarRenderer.BoneCount];
            for (int i = 0; i < bones.Length; i++)
            {
                bones[i] = Matrix.Identity;
            }
            boneTransforms = new ReadOnlyCollection<Matrix>(bones);
        }

        public TimeSpan Length
        {
            get { return PresetLength; }
        }

        public TimeSpan CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; }
        }

        public ReadOnlyCollection<Matrix> BoneTransforms
        {
            get { return boneTransforms; }
        }

        public AvatarExpression Expression
        {
            get { return new AvatarExpression(); }
        }

        /// <summary>
        /// Moves the position on by the elapsed time. Looping wraps past the end; otherwise the
        /// position stops exactly at Length.
        /// </summary>
        public void Update(TimeSpan elapsedAnimationTime, bool loop)
        {
            TimeSpan position = currentPosition + elapsedAnimationTime;
            if (position >= Length)
            {
                if (loop)
                {
                    position = TimeSpan.FromTicks(position.Ticks % Length.Ticks);
                }
                else
                {
                    position = Length;
                }
            }
            currentPosition = position;
        }
    }
}
