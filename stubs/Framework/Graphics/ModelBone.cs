// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.ModelBone: a node of a model's
// transform tree.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A bone: its index in Model.Bones, its parent (null for the root) and its transform
    /// relative to the parent.
    /// </summary>
    public sealed class ModelBone
    {
        readonly string name;
        readonly int index;
        readonly ModelBone parent;

        internal ModelBone(string name, int index, ModelBone parent)
        {
            this.name = name;
            this.index = index;
            this.parent = parent;
            Transform = Matrix.Identity;
        }

        public string Name
        {
            get { return name; }
        }

        public int Index
        {
            get { return index; }
        }

        public ModelBone Parent
        {
            get { return parent; }
        }

        public Matrix Transform { get; set; }
    }
}
