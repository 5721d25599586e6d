// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.BasicEffect: the built-in lit effect
// of a model's meshes, keeping the values set.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A basic lit effect: matrices, lighting switches, alpha and diffuse colour.
    /// </summary>
    public class BasicEffect : Effect
    {
        internal BasicEffect()
        {
            World = Matrix.Identity;
            View = Matrix.Identity;
            Projection = Matrix.Identity;
            Alpha = 1f;
            DiffuseColor = new Vector3(1f);
        }

        public Matrix World { get; set; }

        public Matrix View { get; set; }

        public Matrix Projection { get; set; }

        public float Alpha { get; set; }

        public Vector3 DiffuseColor { get; set; }

        /// <summary>
        /// Switches on the standard three-light rig (nothing is lit here).
        /// </summary>
        public void EnableDefaultLighting()
        {
        }
    }
}
