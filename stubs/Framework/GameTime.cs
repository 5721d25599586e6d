// Stands in for XNA 3.1's Microsoft.Xna.Framework.GameTime: the timing values of one frame.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Game time (advanced by the fixed step) and real time (measured) of the current frame.
    /// </summary>
    public class GameTime
    {
        TimeSpan totalRealTime;
        TimeSpan elapsedRealTime;
        TimeSpan totalGameTime;
        TimeSpan elapsedGameTime;
        bool isRunningSlowly;

        public GameTime()
        {
        }

        public GameTime(TimeSpan totalRealTime, TimeSpan elapsedRealTime, TimeSpan totalGameTime, TimeSpan elapsedGameTime)
            : this(totalRealTime, elapsedRealTime, totalGameTime, elapsedGameTime, false)
        {
        }

        public GameTime(TimeSpan totalRealTime, TimeSpan elapsedRealTime, TimeSpan totalGameTime, TimeSpan elapsedGameTime, bool isRunningSlowly)
        {
            this.totalRealTime = totalRealTime;
            this.elapsedRealTime = elapsedRealTime;
            this.totalGameTime = totalGameTime;
            this.elapsedGameTime = elapsedGameTime;
            this.isRunningSlowly = isRunningSlowly;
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

        /// <summary>
        /// Real time since the last frame.
        /// </summary>
        public TimeSpan ElapsedRealTime
        {
            get { return elapsedRealTime; }
        }

        /// <summary>
        /// Real time since the game started.
        /// </summary>
        public TimeSpan TotalRealTime
        {
            get { return totalRealTime; }
        }

        /// <summary>
        /// True when the loop fell behind real time by more than a step.
        /// </summary>
        public bool IsRunningSlowly
        {
            get { return isRunningSlowly; }
        }
    }
}
