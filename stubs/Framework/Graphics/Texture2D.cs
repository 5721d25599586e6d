// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.Texture2D: a picture, holding only
// its size (read from the placeholder PNG) and its asset name.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A 2D texture of Width x Height pixels.
    /// </summary>
    public class Texture2D : Texture
    {
        readonly int width;
        readonly int height;

        internal Texture2D(string name, int width, int height)
        {
            Name = name;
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
