// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SpriteFont: a font measured from the
// placeholder's Size and Spacing, with the same advance for every character.
using System;
using System.Text;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A font of fixed advance: each character is Size * 0.6 + Spacing wide, each line
    /// LineSpacing = round(Size * 4 / 3) tall.
    /// </summary>
    public sealed class SpriteFont
    {
        /// <summary>
        /// A character's width as a share of the font size.
        /// </summary>
        const float CharacterWidthPerSize = 0.6f;

        /// <summary>
        /// A line's height as a multiple of the font size (points to pixels).
        /// </summary>
        const float LineHeightPerSize = 4f / 3f;

        readonly float size;
        readonly int lineSpacing;
        readonly float spacing;

        internal SpriteFont(float size, float spacing)
        {
            this.size = size;
            this.spacing = spacing;
            lineSpacing = (int)Math.Round(size * LineHeightPerSize);
        }

        /// <summary>
        /// Pixels from one line of text to the next.
        /// </summary>
        public int LineSpacing
        {
            get { return lineSpacing; }
        }

        /// <summary>
        /// The size of the text: its widest line by its number of lines times LineSpacing.
        /// </summary>
        public Vector2 MeasureString(string text)
        {
            int widest = 0;
            int current = 0;
            int lines = 1;
            foreach (char c in text)
            {
                if (c == '\n')
                {
                    lines++;
                    current = 0;
                }
                else if (c != '\r')
                {
                    current++;
                    if (current > widest)
                    {
                        widest = current;
                    }
                }
            }
            return new Vector2(widest * (size * CharacterWidthPerSize + spacing), lines * lineSpacing);
        }

        public Vector2 MeasureString(StringBuilder text)
        {
            return MeasureString(text.ToString());
        }
    }
}
