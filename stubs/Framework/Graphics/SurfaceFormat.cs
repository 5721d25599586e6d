// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SurfaceFormat: pixel formats.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The pixel format of a surface.
    /// </summary>
    public enum SurfaceFormat
    {
        Color,
    }
}
