// Stands in for XNA 3.1's Microsoft.Xna.Framework.Input.GamePadState: a snapshot of one pad.
// It also has XNA 4.0's convenience constructor, for the stand-in's keyboard and for tests.
namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// Sticks, triggers, buttons and DPad of a controller at one moment. The default value is a
    /// disconnected pad with nothing pressed.
    /// </summary>
    public struct GamePadState
    {
        Buttons buttons;
        GamePadThumbSticks thumbSticks;
        GamePadTriggers triggers;
        bool isConnected;

        public GamePadState(GamePadThumbSticks thumbSticks, GamePadTriggers triggers, GamePadButtons buttons, GamePadDPad dPad)
        {
            this.thumbSticks = thumbSticks;
            this.triggers = triggers;
            this.buttons = buttons.Pressed;
            if (dPad.Up == ButtonState.Pressed)
            {
                this.buttons |= Input.Buttons.DPadUp;
            }
            if (dPad.Down == ButtonState.Pressed)
            {
                this.buttons |= Input.Buttons.DPadDown;
            }
            if (dPad.Left == ButtonState.Pressed)
            {
                this.buttons |= Input.Buttons.DPadLeft;
            }
            if (dPad.Right == ButtonState.Pressed)
            {
                this.buttons |= Input.Buttons.DPadRight;
            }
            isConnected = true;
        }

        /// <summary>
        /// A connected pad with these sticks and triggers and these buttons held.
        /// </summary>
        public GamePadState(Vector2 leftThumbStick, Vector2 rightThumbStick, float leftTrigger, float rightTrigger, params Buttons[] buttons)
        {
            thumbSticks = new GamePadThumbSticks(leftThumbStick, rightThumbStick);
            triggers = new GamePadTriggers(leftTrigger, rightTrigger);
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

        public GamePadButtons Buttons
        {
            get { return new GamePadButtons(buttons); }
        }

        public GamePadDPad DPad
        {
            get
            {
                return new GamePadDPad(StateOf(Input.Buttons.DPadUp), StateOf(Input.Buttons.DPadDown),
                                       StateOf(Input.Buttons.DPadLeft), StateOf(Input.Buttons.DPadRight));
            }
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

        ButtonState StateOf(Buttons button)
        {
            return IsButtonDown(button) ? ButtonState.Pressed : ButtonState.Released;
        }
    }
}
