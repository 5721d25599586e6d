using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarOnslaught
{
    /// <summary>
    /// A snowball. Shoot sends it straight along Z: away from the player (-Z) or toward the
    /// player (+Z). It stops once it has flown MaxDistance. A snowball in hand does not fly; it
    /// follows offsetMatrix instead.
    /// </summary>
    class Bullet
    {
        /// <summary>
        /// Flight speed in units per second before any level-ups.
        /// </summary>
        const float BaseSpeed = 10f;
        /// <summary>
        /// Extra speed per BalloonSpeed level. Only the player's snowballs get it, so level 5
        /// gives 10 + 5 * 1.5 = 17.5 units per second.
        /// </summary>
        const float SpeedStep = 1.5f;
        /// <summary>
        /// A thrown snowball stops after this many units.
        /// </summary>
        const float MaxDistance = 40f;
        /// <summary>
        /// Shoot is given a position on the ground; the snowball leaves the hand this high above it.
        /// </summary>
        const float ThrowHeight = 1.0f;
        /// <summary>
        /// Half the edge of the box used for hits.
        /// </summary>
        const float HalfSize = 0.1f;

        public bool isShooting;
        public bool enemyBullet;
        public bool isInHand;
        public BoundingBox boundingBox;
        public Matrix offsetMatrix = Matrix.Identity;
        public Color Color = Color.White;

        Vector3 position;
        Vector3 startPosition;
        float direction;
        float speed;

        Model model;
        Matrix[] transforms;

        public void LoadContent(Game game)
        {
            model = game.Content.Load<Model>("Weapons/Snowball");
            transforms = new Matrix[model.Bones.Count];
        }

        /// <summary>
        /// Starts a throw from the given ground position. away true flies toward -Z, false toward
        /// +Z.
        /// </summary>
        public void Shoot(Vector3 position, bool away)
        {
            this.position = position + new Vector3(0f, ThrowHeight, 0f);
            startPosition = this.position;

            if (away)
                direction = -1f;
            else
                direction = 1f;

            if (enemyBullet)
                speed = BaseSpeed;
            else
                speed = BaseSpeed + SpeedStep * LevelUps.BalloonSpeed;

            isShooting = true;
            UpdateBoundingBox();
        }

        public void Reset()
        {
            isShooting = false;
        }

        public void Update(GameTime gameTime)
        {
            if (isInHand)
            {
                position = offsetMatrix.Translation;
                UpdateBoundingBox();
                return;
            }

            if (!isShooting)
                return;

            position.Z += direction * speed * (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (Math.Abs(position.Z - startPosition.Z) > MaxDistance)
            {
                isShooting = false;
            }

            UpdateBoundingBox();
        }

        void UpdateBoundingBox()
        {
            boundingBox = new BoundingBox(position - new Vector3(HalfSize), position + new Vector3(HalfSize));
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (!isShooting && !isInHand)
                return;

            Matrix world = Matrix.CreateTranslation(position);
            model.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.World = transforms[mesh.ParentBone.Index] * world;
                    effect.View = Main.Camera.ViewMatrix;
                    effect.Projection = Main.Camera.ProjectionMatrix;
                    effect.DiffuseColor = Color.ToVector3();
                }
                mesh.Draw();
            }
        }
    }
}
