// Stands in for XNA 3.1's Microsoft.Xna.Framework.Input.GamePadDPad: the directional pad.
namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The four directions of the pad.
    /// </summary>
    public struct GamePadDPad
    {
        ButtonState up;
        ButtonState down;
        ButtonState left;
        ButtonState right;

        public GamePadDPad(ButtonState upValue, ButtonState downValue, ButtonState leftValue, ButtonState rightValue)
        {
            up = upValue;
            down = downValue;
            left = leftValue;
            right = rightValue;
        }

        public ButtonState Up
        {
            get { return up; }
        }

        public ButtonState Down
        {
            get { return down; }
        }

        public ButtonState Left
        {
            get { return left; }
        }

        public ButtonState Right
        {
            get { return right; }
        }
    }
}
