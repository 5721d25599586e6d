using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace LGSE.Helpers
{
    /// <summary>
    /// The gamepad states of the four controllers for this frame and the frame before.
    /// </summary>
    public class InputState
    {
        public const int MaxInputs = 4;

        public GamePadState[] CurrentGamePadStates = new GamePadState[MaxInputs];
        public GamePadState[] LastGamePadStates = new GamePadState[MaxInputs];

        /// <summary>
        /// Keeps this frame's states as the last ones and reads every pad again.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                LastGamePadStates[i] = CurrentGamePadStates[i];
                CurrentGamePadStates[i] = GamePad.GetState((PlayerIndex)i);
            }
        }

        /// <summary>
        /// True when the button is down this frame and was up the frame before, on the given
        /// controller, or on any controller when controllingPlayer is null.
        /// </summary>
        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer)
        {
            if (controllingPlayer.HasValue)
            {
                int i = (int)controllingPlayer.Value;

                return CurrentGamePadStates[i].IsButtonDown(button) && !LastGamePadStates[i].IsButtonDown(button);
            }

            for (int i = 0; i < MaxInputs; i++)
            {
                if (IsNewButtonPress(button, (PlayerIndex)i))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
