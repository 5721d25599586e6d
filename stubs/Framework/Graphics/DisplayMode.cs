// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.DisplayMode: the size of the display.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A display's height in pixels.
    /// </summary>
    public class DisplayMode
    {
        readonly int height;

        internal DisplayMode(int height)
        {
            this.height = height;
        }

        public int Height
        {
            get { return height; }
        }
    }
}
