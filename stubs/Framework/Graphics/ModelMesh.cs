// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.ModelMesh: a mesh of a model and its
// effects; Draw draws nothing.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A mesh attached to a bone, drawn with its effects.
    /// </summary>
    public sealed class ModelMesh
    {
        public ModelBone ParentBone { get; }

        public ModelEffectCollection Effects { get; }

        public void Draw()
        {
        }
    }
}
