// Stands in for XNA 3.1's Microsoft.Xna.Framework.Rectangle: an integer rectangle.

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A rectangle in whole pixels: top-left corner (X, Y), Width and Height.
    /// </summary>
    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

    }
}
