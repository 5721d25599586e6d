// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.ResolveTexture2D: a texture the back
// buffer is copied into. It has no name, so the frame record does not list it.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The target of GraphicsDevice.ResolveBackBuffer.
    /// </summary>
    public class ResolveTexture2D : Texture2D
    {
        public ResolveTexture2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, SurfaceFormat format)
            : base(null, width, height)
        {
        }
    }
}
