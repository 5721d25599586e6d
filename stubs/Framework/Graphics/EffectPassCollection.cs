// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.EffectPassCollection:
// EffectTechnique.Passes.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The passes of a technique, in order.
    /// </summary>
    public sealed class EffectPassCollection : ReadOnlyCollection<EffectPass>
    {
        internal EffectPassCollection(IList<EffectPass> passes)
            : base(passes)
        {
        }
    }
}
