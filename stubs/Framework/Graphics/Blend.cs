// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.Blend: blend factors of the render state.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A factor of source or destination colour in blending.
    /// </summary>
    public enum Blend
    {
        Zero,
        One,
        SourceAlpha,
        InverseSourceAlpha,
    }
}
