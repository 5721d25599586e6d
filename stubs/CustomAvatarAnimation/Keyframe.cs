// Stands in for Keyframe of the CustomAvatarAnimation runtime, the sample library for keyframed
// avatar clips.

using System;
using Microsoft.Xna.Framework;

namespace CustomAvatarAnimation
{
    /// <summary>
    /// One bone's transform at one time in a clip.
    /// </summary>
    public class Keyframe
    {
        /// <summary>
        /// The index of the bone the keyframe moves.
        /// </summary>
        public int Bone { get; }

        /// <summary>
        /// The time from the start of the clip.
        /// </summary>
        public TimeSpan Time { get; }

        /// <summary>
        /// The bone's transform from that time on, until its next keyframe.
        /// </summary>
        public Matrix Transform { get; }
    }
}
