// Stands in for XNA 3.1's Microsoft.Xna.Framework.GameTime: the timing values of one frame.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Game time of the current frame, advanced by the fixed step.
    /// </summary>
    public class GameTime
    {
        internal GameTime()
        {
        }

        internal GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime)
        {
            TotalGameTime = totalGameTime;
            ElapsedGameTime = elapsedGameTime;
        }

        /// <summary>
        /// Game time since the last Update: the fixed step.
        /// </summary>
        public TimeSpan ElapsedGameTime { get; }

        /// <summary>
        /// Game time since the game started.
        /// </summary>
        public TimeSpan TotalGameTime { get; }
    }
}
