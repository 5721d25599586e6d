// Stands in for XNA 3.1's Microsoft.Xna.Framework.GameTime: the timing values of one frame.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Game time of the current frame, advanced by the fixed step. The real times the
    /// constructor takes are not kept: nothing reads them.
    /// </summary>
    public class GameTime
    {
        TimeSpan totalGameTime;
        TimeSpan elapsedGameTime;

        public GameTime()
        {
        }

        public GameTime(TimeSpan totalRealTime, TimeSpan elapsedRealTime, TimeSpan totalGameTime, TimeSpan elapsedGameTime)
        {
            this.totalGameTime = totalGameTime;
            this.elapsedGameTime = elapsedGameTime;
        }

        /// <summary>
        /// Game time since the last Update: the fixed step.
        /// </summary>
        public TimeSpan ElapsedGameTime
        {
            get { return elapsedGameTime; }
        }

        /// <summary>
        /// Game time since the game started.
        /// </summary>
        public TimeSpan TotalGameTime
        {
            get { return totalGameTime; }
        }
    }
}
