// Stands in for XNA 3.1's Microsoft.Xna.Framework.Input.GamePadButtons: the face, shoulder and
// stick buttons.
namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The digital buttons of a pad (the DPad is in GamePadDPad).
    /// </summary>
    public struct GamePadButtons
    {
        Buttons buttons;

        public GamePadButtons(Buttons buttons)
        {
            this.buttons = buttons;
        }

        public ButtonState A
        {
            get { return StateOf(Buttons.A); }
        }

        public ButtonState B
        {
            get { return StateOf(Buttons.B); }
        }

        public ButtonState X
        {
            get { return StateOf(Buttons.X); }
        }

        public ButtonState Y
        {
            get { return StateOf(Buttons.Y); }
        }

        public ButtonState Start
        {
            get { return StateOf(Buttons.Start); }
        }

        public ButtonState Back
        {
            get { return StateOf(Buttons.Back); }
        }

        /// <summary>
        /// The held buttons as flags.
        /// </summary>
        internal Buttons Pressed
        {
            get { return buttons; }
        }

        ButtonState StateOf(Buttons button)
        {
            return (buttons & button) == button ? ButtonState.Pressed : ButtonState.Released;
        }
    }
}
