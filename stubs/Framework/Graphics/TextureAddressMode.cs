// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.TextureAddressMode: texture
// coordinates outside 0..1.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// What a sampler does with texture coordinates outside 0..1.
    /// </summary>
    public enum TextureAddressMode
    {
        Wrap,
    }
}
