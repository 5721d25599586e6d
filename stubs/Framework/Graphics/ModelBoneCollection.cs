// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.ModelBoneCollection: Model.Bones.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A model's bones, parents before children.
    /// </summary>
    public sealed class ModelBoneCollection : ReadOnlyCollection<ModelBone>
    {
        internal ModelBoneCollection(IList<ModelBone> bones)
            : base(bones)
        {
        }
    }
}
