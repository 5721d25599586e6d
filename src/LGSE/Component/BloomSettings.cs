namespace LGSE.Component
{
    /// <summary>
    /// The values of one bloom look, passed to the bloom effect as parameters of the same names.
    /// </summary>
    public class BloomSettings
    {
        /// <summary>
        /// Brightness, 0 to 1, above which a pixel blooms.
        /// </summary>
        public float BloomThreshold;

        /// <summary>
        /// How far the bloom spreads.
        /// </summary>
        public float BlurAmount;

        /// <summary>
        /// How strongly the bloom and the original picture are mixed back together.
        /// </summary>
        public float BloomIntensity;
        public float BaseIntensity;

        /// <summary>
        /// Colour saturation of the bloom and of the original picture; 0 is grey, 1 unchanged.
        /// </summary>
        public float BloomSaturation;
        public float BaseSaturation;

        public BloomSettings(string name, float bloomThreshold, float blurAmount, float bloomIntensity, float baseIntensity,
            float bloomSaturation, float baseSaturation)
        {
            BloomThreshold = bloomThreshold;
            BlurAmount = blurAmount;
            BloomIntensity = bloomIntensity;
            BaseIntensity = baseIntensity;
            BloomSaturation = bloomSaturation;
            BaseSaturation = baseSaturation;
        }
    }
}
