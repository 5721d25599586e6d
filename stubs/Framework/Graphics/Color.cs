// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.Color: red, green, blue and alpha
// as bytes, and the named colours the game uses.

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A colour of four bytes (0..255 each).
    /// </summary>
    public struct Color
    {
        /// <summary>
        /// Keeps one colour as four bytes that the R, G, B and A getters return unchanged; the
        /// three-byte constructor makes it opaque (alpha 255), and ToVector3 scales each channel to
        /// 0..1.
        /// </summary>
        byte r;
        byte g;
        byte b;
        byte a;

        /// <summary>
        /// An opaque colour.
        /// </summary>
        public Color(byte r, byte g, byte b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = 255;
        }

        public Color(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public byte R
        {
            get { return r; }
        }

        public byte G
        {
            get { return g; }
        }

        public byte B
        {
            get { return b; }
        }

        public byte A
        {
            get { return a; }
        }

        public static Color Black
        {
            get { return new Color(0, 0, 0, 255); }
        }

        public static Color White
        {
            get { return new Color(255, 255, 255, 255); }
        }

        public static Color Red
        {
            get { return new Color(255, 0, 0, 255); }
        }

        public static Color DarkRed
        {
            get { return new Color(139, 0, 0, 255); }
        }

        public static Color Yellow
        {
            get { return new Color(255, 255, 0, 255); }
        }

        public static Color Gray
        {
            get { return new Color(128, 128, 128, 255); }
        }

        public static Color LightGray
        {
            get { return new Color(211, 211, 211, 255); }
        }

        public static Color LightSkyBlue
        {
            get { return new Color(135, 206, 250, 255); }
        }

        /// <summary>
        /// The components as 0..1 floats.
        /// </summary>
        public Vector3 ToVector3()
        {
            return new Vector3(r / 255f, g / 255f, b / 255f);
        }

    }
}
