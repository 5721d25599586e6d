// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.GraphicsAdapter: the console's video
// output, here a 1280x720 display.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The one display adapter.
    /// </summary>
    public sealed class GraphicsAdapter
    {
        /// <summary>
        /// The height of the display mode the stand-in reports (1280x720).
        /// </summary>
        const int DisplayHeight = 720;

        static readonly GraphicsAdapter defaultAdapter = new GraphicsAdapter();

        readonly DisplayMode currentDisplayMode = new DisplayMode(DisplayHeight);

        GraphicsAdapter()
        {
        }

        public static GraphicsAdapter DefaultAdapter
        {
            get { return defaultAdapter; }
        }

        public DisplayMode CurrentDisplayMode
        {
            get { return currentDisplayMode; }
        }
    }
}
