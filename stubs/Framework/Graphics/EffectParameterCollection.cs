// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.EffectParameterCollection:
// Effect.Parameters by name.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The parameters of an effect. The placeholder declares none, so a parameter is made the
    /// first time its name is asked for.
    /// </summary>
    public sealed class EffectParameterCollection
    {
        readonly Dictionary<string, EffectParameter> parameters = new Dictionary<string, EffectParameter>();

        internal EffectParameterCollection()
        {
        }

        public EffectParameter this[string name]
        {
            get
            {
                EffectParameter parameter;
                if (!parameters.TryGetValue(name, out parameter))
                {
                    parameter = new EffectParameter();
                    parameters.Add(name, parameter);
                }
                return parameter;
            }
        }
    }
}
