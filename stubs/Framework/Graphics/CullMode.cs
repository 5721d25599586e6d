// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.CullMode: which triangles are culled.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Which winding of triangles is not drawn.
    /// </summary>
    public enum CullMode
    {
        CullCounterClockwiseFace,
    }
}
