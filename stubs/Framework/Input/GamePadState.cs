// Stands in for XNA 3.1's Microsoft.Xna.Framework.Input.GamePadState: a snapshot of one pad.
// It also has a constructor for the stand-in's keyboard and for tests.
namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// Sticks, triggers and buttons of a controller at one moment. The default value is a
    /// disconnected pad with nothing pressed.
    /// </summary>
    public struct GamePadState
    {
        Buttons buttons;
        GamePadThumbSticks thumbSticks;
        GamePadTriggers triggers;
        bool isConnected;

        /// <summary>
        /// A connected pad with these sticks, this right trigger and these buttons held.
        /// </summary>
        internal GamePadState(Vector2 leftThumbStick, Vector2 rightThumbStick, float rightTrigger, params Buttons[] buttons)
        {
            thumbSticks = new GamePadThumbSticks(leftThumbStick, rightThumbStick);
            triggers = new GamePadTriggers(rightTrigger);
            this.buttons = 0;
            foreach (Buttons button in buttons)
            {
                this.buttons |= button;
            }
            isConnected = true;
        }

        public GamePadThumbSticks ThumbSticks
        {
            get { return thumbSticks; }
        }

        public GamePadTriggers Triggers
        {
            get { return triggers; }
        }

        public bool IsConnected
        {
            get { return isConnected; }
        }

        /// <summary>
        /// True when every button given is held.
        /// </summary>
        public bool IsButtonDown(Buttons button)
        {
            return (buttons & button) == button;
        }
    }
}
