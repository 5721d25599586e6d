// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SaveStateMode: whether SpriteBatch
// restores the device state at End.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Whether the device state is saved at Begin and restored at End.
    /// </summary>
    public enum SaveStateMode
    {
        None,
        SaveState,
    }
}
