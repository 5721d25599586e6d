// Stands in for XNA 3.1's Microsoft.Xna.Framework.Input.GamePad: the four controllers. Player One
// is the terminal's keyboard (see ConsoleKeyboard); the others are disconnected. SetState is
// stand-in only, for tests.
namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// Reads the controllers and sets their vibration.
    /// </summary>
    public static class GamePad
    {
        const int ControllerCount = 4;

        static readonly object sync = new object();
        static readonly GamePadState?[] setStates = new GamePadState?[ControllerCount];

        /// <summary>
        /// The controller's state now: the state set by SetState if there is one, else player
        /// One's keyboard, else a disconnected pad.
        /// </summary>
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            lock (sync)
            {
                if (setStates[(int)playerIndex].HasValue)
                {
                    return setStates[(int)playerIndex].Value;
                }
            }
            if (playerIndex == PlayerIndex.One)
            {
                return ConsoleKeyboard.GetState();
            }
            return new GamePadState();
        }

        /// <summary>
        /// Sets the motors (there are none here); true when the controller is connected.
        /// </summary>
        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            return GetState(playerIndex).IsConnected;
        }

        /// <summary>
        /// Stand-in only: from now on the controller reads this state (for player One, instead of
        /// the keyboard).
        /// </summary>
        internal static void SetState(PlayerIndex playerIndex, GamePadState state)
        {
            lock (sync)
            {
                setStates[(int)playerIndex] = state;
            }
        }
    }
}
