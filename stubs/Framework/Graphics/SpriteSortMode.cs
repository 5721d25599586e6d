// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SpriteSortMode: SpriteBatch ordering.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The order a sprite batch draws its sprites in.
    /// </summary>
    public enum SpriteSortMode
    {
        Deferred,
        Immediate,
    }
}
