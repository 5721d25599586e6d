// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.PresentationParameters: the back
// buffer the device was made with.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The back buffer's size and format.
    /// </summary>
    public class PresentationParameters
    {
        public int BackBufferWidth { get; set; }

        public int BackBufferHeight { get; set; }

        public SurfaceFormat BackBufferFormat { get; set; }
    }
}
