using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using LGSE.Helpers;

namespace AvatarOnslaught
{
    /// <summary>
    /// A snowball. Shoot sends it straight along Z: away from the player (-Z) or toward the
    /// player (+Z). It stops once it has flown 40 units. A snowball in hand does not fly; it
    /// follows offsetMatrix instead.
    /// </summary>
    class Bullet
    {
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

        ModelEntity model = new ModelEntity("Weapons/Snowball");

        public void LoadContent(Game game)
        {
            model.LoadContent(game);
        }

        /// <summary>
        /// Starts a throw from the given ground position. away true flies toward -Z, false toward
        /// +Z.
        /// </summary>
        public void Shoot(Vector3 position, bool away)
        {
            // Leaves the hand 1 unit above the given ground position.
            this.position = position + new Vector3(0f, 1.0f, 0f);
            startPosition = this.position;

            if (away)
                direction = -1f;
            else
                direction = 1f;

            // Units per second.
            if (enemyBullet)
                speed = 10f;
            else
                speed = 10f + 1.5f * LevelUps.SnowballSpeed;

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

            if (Math.Abs(position.Z - startPosition.Z) > 40f)
            {
                isShooting = false;
            }

            UpdateBoundingBox();
        }

        void UpdateBoundingBox()
        {
            boundingBox = new BoundingBox(position - new Vector3(0.1f), position + new Vector3(0.1f));
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (!isShooting && !isInHand)
                return;

            model.Position = position;
            model.Color = Color;
            model.Update(gameTime);
            model.Draw(gameTime, spriteBatch);
        }
    }
}
