// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.EffectParameter: one shader input;
// nothing is drawn, so a value set is not kept.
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

        public void SetValue(float value)
        {
        }
    }
}
