// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.Blend: blend factors of the render state.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A factor of source or destination colour in blending.
    /// </summary>
    public enum Blend
    {
        Zero = 1,
        One = 2,
        SourceColor = 3,
        InverseSourceColor = 4,
        SourceAlpha = 5,
        InverseSourceAlpha = 6,
        DestinationAlpha = 7,
        InverseDestinationAlpha = 8,
        DestinationColor = 9,
        InverseDestinationColor = 10,
    }
}
