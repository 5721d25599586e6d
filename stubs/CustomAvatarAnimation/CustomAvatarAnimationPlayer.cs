// Stands in for CustomAvatarAnimationPlayer of the CustomAvatarAnimation runtime, the sample
// library for keyframed avatar clips: plays a clip's keyframes on the avatar's bones.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace CustomAvatarAnimation
{
    /// <summary>
    /// Plays a keyframed clip. At any position each bone holds the transform of its last
    /// keyframe at or before that position, or identity before its first.
    /// </summary>
    public class CustomAvatarAnimationPlayer
    {
        TimeSpan length;
        List<Keyframe> keyframes;
        TimeSpan currentPosition;
        Matrix[] boneTransforms = new Matrix[AvatarRenderer.BoneCount];
        ReadOnlyCollection<Matrix> boneTransformsView;

        /// <summary>
        /// keyframes must be in time order, as the clip content holds them.
        /// </summary>
        public CustomAvatarAnimationPlayer(string name, TimeSpan length, List<Keyframe> keyframes)
        {
            this.length = length;
            this.keyframes = keyframes;
            boneTransformsView = new ReadOnlyCollection<Matrix>(boneTransforms);
            CurrentPosition = TimeSpan.Zero;
        }

        public TimeSpan Length
        {
            get { return length; }
        }

        /// <summary>
        /// The position in the clip. Setting it poses the bones for that position, so setting
        /// zero rewinds the clip.
        /// </summary>
        public TimeSpan CurrentPosition
        {
            get
            {
                return currentPosition;
            }
            set
            {
                currentPosition = value;
                for (int i = 0; i < boneTransforms.Length; i++)
                {
                    boneTransforms[i] = Matrix.Identity;
                }
                for (int i = 0; i < keyframes.Count; i++)
                {
                    if (keyframes[i].Time <= currentPosition)
                    {
                        boneTransforms[keyframes[i].Bone] = keyframes[i].Transform;
                    }
                }
            }
        }

        public ReadOnlyCollection<Matrix> BoneTransforms
        {
            get { return boneTransformsView; }
        }

        /// <summary>
        /// Moves the position on by the elapsed time. Looping wraps past the end; otherwise the
        /// position stops exactly at Length.
        /// </summary>
        public void Update(TimeSpan timeSpan, bool loop)
        {
            TimeSpan position = currentPosition + timeSpan;
            if (position >= length)
            {
                if (loop)
                {
                    position = TimeSpan.FromTicks(position.Ticks % length.Ticks);
                }
                else
                {
                    position = length;
                }
            }
            CurrentPosition = position;
        }
    }
}
