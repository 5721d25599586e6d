// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.Effect: a shader loaded from an
// empty placeholder. Parameters keep no values; Begin and End draw nothing.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A shader with one technique of one pass, and its parameters.
    /// </summary>
    public class Effect
    {
        readonly EffectParameterCollection parameters = new EffectParameterCollection();
        readonly EffectTechnique currentTechnique = new EffectTechnique();

        internal Effect()
        {
        }

        public EffectParameterCollection Parameters
        {
            get { return parameters; }
        }

        public EffectTechnique CurrentTechnique
        {
            get { return currentTechnique; }
        }

        public void Begin()
        {
        }

        public void End()
        {
        }
    }
}
