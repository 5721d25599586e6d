// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SpriteBlendMode: SpriteBatch blending.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// How a sprite batch blends its sprites with what is already drawn.
    /// </summary>
    public enum SpriteBlendMode
    {
        None,
        AlphaBlend,
        Additive,
    }
}
