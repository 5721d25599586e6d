// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.ModelEffectCollection: ModelMesh.Effects.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The effects of a mesh's parts (BasicEffect for a plain model).
    /// </summary>
    public sealed class ModelEffectCollection : ReadOnlyCollection<Effect>
    {
        internal ModelEffectCollection(IList<Effect> effects)
            : base(effects)
        {
        }
    }
}
