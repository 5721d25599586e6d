using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarOnslaught
{
    /// <summary>
    /// The line on the ground that enemies must not cross, at WaveManager.LineZ. It shows as the
    /// nearest standing enemy comes close: alpha is 0 at 10 units or further and 1 at the
    /// line.
    /// </summary>
    class Line
    {
        public float alpha;

        ModelEntity model = new ModelEntity("Level/Line");

        public void LoadContent(Game game)
        {
            model.LoadContent(game);
            // Centred across the field, just above the ground.
            model.Position = new Vector3(0.85f, 0.01f, WaveManager.LineZ);
        }

        public void Update(GameTime gameTime, WaveManager waveManager)
        {
            // For example, an enemy 4 units from the line gives 1 - 4 / 10 = 0.6.
            alpha = MathHelper.Clamp(1f - waveManager.DistanceToLine() / 10f, 0f, 1f);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            model.Alpha = alpha;
            model.Update(gameTime);
            model.Draw(gameTime, spriteBatch);
        }
    }
}
