// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.EffectPass: one pass of a technique;
// Begin and End draw nothing.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A pass of an effect technique.
    /// </summary>
    public sealed class EffectPass
    {
        internal EffectPass()
        {
        }

        public void Begin()
        {
        }

        public void End()
        {
        }
    }
}
