using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using AvatarOnslaught;

namespace LGSE.Helpers
{
    /// <summary>
    /// An avatar in the world. Setting AvatarDescription makes a new renderer for it. Derived
    /// classes animate and draw it.
    /// </summary>
    public class AvatarBase
    {
        public Vector3 Position;
        /// <summary>
        /// Degrees about each axis: Y turns, X tips forward, Z rolls.
        /// </summary>
        public Vector3 Rotation;
        public float Scale = 1f;
        public Matrix WorldMatrix = Matrix.Identity;
        /// <summary>
        /// Grey level of the ambient light, 0 to 1.
        /// </summary>
        public float AmbientColour = 0.5f;
        public bool isVisible = true;

        protected AvatarRenderer avatarRenderer;

        AvatarDescription avatarDescription;

        public AvatarDescription AvatarDescription
        {
            get
            {
                return avatarDescription;
            }
            set
            {
                avatarDescription = value;

                if (avatarRenderer != null)
                {
                    avatarRenderer.Dispose();
                }
                avatarRenderer = new AvatarRenderer(avatarDescription);
            }
        }

        public virtual void LoadContent(Game game)
        {
        }

        /// <summary>
        /// Reads input, then builds WorldMatrix from Scale, Rotation and Position.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            UpdateInput(gameTime);

            WorldMatrix = Matrix.CreateScale(Scale)
                * Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(Rotation.Y), MathHelper.ToRadians(Rotation.X), MathHelper.ToRadians(Rotation.Z))
                * Matrix.CreateTranslation(Position);
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
        }

        /// <summary>
        /// Draws the avatar in this pose with Main.Camera while it is visible and its renderer has
        /// loaded. Nothing is drawn until a description is set.
        /// </summary>
        protected void DrawPose(IList<Matrix> bones, AvatarExpression expression)
        {
            if (isVisible && avatarRenderer != null && avatarRenderer.IsLoaded)
            {
                avatarRenderer.World = WorldMatrix;
                avatarRenderer.View = Main.Camera.ViewMatrix;
                avatarRenderer.Projection = Main.Camera.ProjectionMatrix;
                avatarRenderer.AmbientLightColor = new Vector3(AmbientColour);

                avatarRenderer.Draw(bones, expression);
            }
        }

        /// <summary>
        /// Derived classes read the controller here. The base reads nothing.
        /// </summary>
        protected virtual void UpdateInput(GameTime gameTime)
        {
        }
    }
}
