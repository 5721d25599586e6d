// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.EffectParameterCollection:
// Effect.Parameters by name.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The parameters of an effect. A parameter keeps no value here, so every name gives the
    /// same one.
    /// </summary>
    public sealed class EffectParameterCollection
    {
        readonly EffectParameter parameter = new EffectParameter();

        internal EffectParameterCollection()
        {
        }

        public EffectParameter this[string name]
        {
            get { return parameter; }
        }
    }
}
