using System;
using Microsoft.Xna.Framework;

namespace LGSE.Helpers
{
    /// <summary>
    /// A position between 0 and 1 that moves over a given time. The ends are set to exactly 0
    /// and 1, so callers can compare with ==.
    /// </summary>
    public class FadeTimer
    {
        public float TransitionPosition { get; set; }

        /// <summary>
        /// Moves TransitionPosition by the elapsed time divided by time, up for direction 1 and
        /// down for -1. For example, 1/60 s of a 1 s fade moves it by 1/60. A zero time jumps
        /// straight to the end.
        /// </summary>
        public void UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            float delta;

            if (time == TimeSpan.Zero)
            {
                delta = 1f;
            }
            else
            {
                delta = (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);
            }

            TransitionPosition += delta * direction;

            if (TransitionPosition <= 0f)
            {
                TransitionPosition = 0f;
            }
            if (TransitionPosition >= 1f)
            {
                TransitionPosition = 1f;
            }
        }
    }
}
