// Stands in for XNA 3.1's Microsoft.Xna.Framework.Input.ButtonState: up or down.
namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// Whether a button is held.
    /// </summary>
    public enum ButtonState
    {
        Released = 0,
        Pressed = 1,
    }
}
