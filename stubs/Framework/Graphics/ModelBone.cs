// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.ModelBone: a node of a model's
// transform tree.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A bone, known by its index in Model.Bones.
    /// </summary>
    public sealed class ModelBone
    {
        readonly int index;

        internal ModelBone(int index)
        {
            this.index = index;
        }

        public int Index
        {
            get { return index; }
        }
    }
}
