// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.EffectParameter: one shader input,
// keeping the last value set.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A named effect input.
    /// </summary>
    public sealed class EffectParameter
    {
        internal EffectParameter()
        {
        }

        /// <summary>
        /// The last value set.
        /// </summary>
        internal object Value { get; private set; }

        public void SetValue(float value)
        {
            Value = value;
        }
    }
}
