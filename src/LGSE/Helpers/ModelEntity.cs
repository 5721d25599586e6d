using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using AvatarOnslaught;

namespace LGSE.Helpers
{
    /// <summary>
    /// A model placed in the world. Set Position and Scale, call Update to rebuild World, then
    /// Draw with the view and projection of Main.Camera.
    /// </summary>
    public class ModelEntity
    {
        public Vector3 Position;
        public float Scale = 1f;
        public Matrix World = Matrix.Identity;
        /// <summary>
        /// Opacity of the meshes, 0 to 1.
        /// </summary>
        public float Alpha = 1f;
        /// <summary>
        /// Tint of the meshes; null keeps the model's own colours.
        /// </summary>
        public Color? Color;

        string asset;
        Model model;
        Matrix[] boneTransforms;

        public ModelEntity(string asset)
        {
            this.asset = asset;
        }

        public void LoadContent(Game game)
        {
            model = game.Content.Load<Model>(asset);
            boneTransforms = new Matrix[model.Bones.Count];
        }

        /// <summary>
        /// World is scale, then translation.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            World = Matrix.CreateScale(Scale) * Matrix.CreateTranslation(Position);
        }

        /// <summary>
        /// Draws every mesh with default lighting. The render states are left as the caller set
        /// them (GameHelper.Enable3DDrawing or EnableAlphaDrawing).
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            model.CopyAbsoluteBoneTransformsTo(boneTransforms);

            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.World = boneTransforms[mesh.ParentBone.Index] * World;
                    effect.View = Main.Camera.ViewMatrix;
                    effect.Projection = Main.Camera.ProjectionMatrix;
                    effect.Alpha = Alpha;
                    if (Color != null)
                        effect.DiffuseColor = Color.Value.ToVector3();
                }

                mesh.Draw();
            }
        }
    }
}
