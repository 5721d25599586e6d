// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.EffectTechnique: a technique of an
// effect, here always one of a single pass.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A rendering technique and its passes.
    /// </summary>
    public sealed class EffectTechnique
    {
        readonly EffectPassCollection passes = new EffectPassCollection(new List<EffectPass> { new EffectPass() });

        internal EffectTechnique()
        {
        }

        public EffectPassCollection Passes
        {
            get { return passes; }
        }
    }
}
