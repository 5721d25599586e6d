// Stands in for XNA 3.1's Microsoft.Xna.Framework.MathHelper: float helpers and constants.
using System;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Common float math.
    /// </summary>
    public static class MathHelper
    {
        public const float Pi = (float)Math.PI;
        public const float TwoPi = (float)(Math.PI * 2.0);

        /// <summary>
        /// Value limited to the range min..max.
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            if (value > max)
            {
                value = max;
            }
            if (value < min)
            {
                value = min;
            }
            return value;
        }

        /// <summary>
        /// Straight-line blend: value1 at amount 0, value2 at amount 1.
        /// </summary>
        public static float Lerp(float value1, float value2, float amount)
        {
            return value1 + (value2 - value1) * amount;
        }

        /// <summary>
        /// Blend that eases in and out: amount is clamped to 0..1 and shaped by 3t² - 2t³.
        /// </summary>
        public static float SmoothStep(float value1, float value2, float amount)
        {
            float t = Clamp(amount, 0f, 1f);
            return Lerp(value1, value2, t * t * (3f - 2f * t));
        }

        public static float ToRadians(float degrees)
        {
            return degrees * (Pi / 180f);
        }
    }
}
