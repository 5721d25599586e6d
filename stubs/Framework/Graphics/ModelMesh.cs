// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.ModelMesh: a mesh of a model and its
// effects; Draw draws nothing.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A mesh attached to a bone, drawn with its effects.
    /// </summary>
    public sealed class ModelMesh
    {
        readonly ModelBone parentBone;
        readonly ModelEffectCollection effects;

        internal ModelMesh(ModelBone parentBone, IList<Effect> effects)
        {
            this.parentBone = parentBone;
            this.effects = new ModelEffectCollection(effects);
        }

        public ModelBone ParentBone
        {
            get { return parentBone; }
        }

        public ModelEffectCollection Effects
        {
            get { return effects; }
        }

        public void Draw()
        {
        }
    }
}
