using System.Text;

namespace LGSE.Helpers
{
    /// <summary>
    /// StringBuilder helpers for text that changes every frame.
    /// </summary>
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// Appends the decimal digits of value, with a leading minus when it is negative, one
        /// character at a time, so no string is made. int.MinValue works too: the magnitude is
        /// taken as an unsigned number.
        /// </summary>
        public static StringBuilder AppendWithoutGarbage(this StringBuilder sb, int value)
        {
            uint magnitude = (uint)value;

            if (value < 0)
            {
                sb.Append('-');
                // Two's complement negation. For int.MinValue this gives 2147483648.
                magnitude = ~magnitude + 1;
            }

            // The largest power of ten not above the number picks the first digit.
            uint divisor = 1;
            while (magnitude / divisor >= 10)
            {
                divisor *= 10;
            }

            while (divisor > 0)
            {
                sb.Append((char)('0' + (magnitude / divisor) % 10));
                divisor /= 10;
            }

            return sb;
        }
    }
}
