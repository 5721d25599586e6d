// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.DisplayMode: the size of the display.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A display's width and height in pixels.
    /// </summary>
    public class DisplayMode
    {
        readonly int width;
        readonly int height;

        internal DisplayMode(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int Width
        {
            get { return width; }
        }

        public int Height
        {
            get { return height; }
        }
    }
}
