using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using LGSE.Helpers;

namespace AvatarOnslaught
{
    /// <summary>
    /// A sandbag wall in front of the player. Each enemy snowball that meets it takes one point of
    /// health; at 0 it is down, is not drawn and stops nothing until it is rebuilt.
    /// </summary>
    class SandBag
    {
        /// <summary>
        /// Hits a full sandbag takes before it is down.
        /// </summary>
        public const int MaxHealth = 5;

        public int Health = MaxHealth;
        public Vector3 Position;
        public BoundingBox boundingBox;

        ModelEntity model = new ModelEntity("Level/SandBag");

        public SandBag(Vector3 position)
        {
            Position = position;
            boundingBox = new BoundingBox(position + new Vector3(-0.45f, 0f, -0.25f), position + new Vector3(0.45f, 1.1f, 0.25f));
        }

        /// <summary>
        /// True once the health has run out.
        /// </summary>
        public bool isDown
        {
            get { return Health <= 0; }
        }

        /// <summary>
        /// True when it has taken any hit since it was last full, including when it is down.
        /// </summary>
        public bool isWorn
        {
            get { return Health < MaxHealth; }
        }

        public void LoadContent(Game game)
        {
            model.LoadContent(game);
            model.Position = Position;
        }

        /// <summary>
        /// Takes one point of health. A sandbag that is down stays at 0.
        /// </summary>
        public void Hit()
        {
            if (Health > 0)
                Health--;
        }

        public void Rebuild()
        {
            Health = MaxHealth;
        }

        public void Update(GameTime gameTime)
        {
            model.Update(gameTime);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (isDown)
                return;

            model.Draw(gameTime, spriteBatch);
        }
    }
}
