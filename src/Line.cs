using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarOnslaught
{
    /// <summary>
    /// The line on the ground that enemies must not cross, at WaveManager.LineZ. It shows as the
    /// nearest standing enemy comes close: alpha is 0 at WarningDistance or further and 1 at the
    /// line.
    /// </summary>
    class Line
    {
        /// <summary>
        /// Distance from the line, in units along Z, at which the line starts to show.
        /// </summary>
        const float WarningDistance = 10f;
        /// <summary>
        /// The line's centre across the field and its height above the ground.
        /// </summary>
        const float CentreX = 0.85f;
        const float Height = 0.01f;

        public float alpha;

        ModelEntity model = new ModelEntity("Level/Line");

        public void LoadContent(Game game)
        {
            model.LoadContent(game);
            model.Position = new Vector3(CentreX, Height, WaveManager.LineZ);
        }

        public void Update(GameTime gameTime, WaveManager waveManager)
        {
            // For example, an enemy 4 units from the line gives 1 - 4 / 10 = 0.6.
            alpha = MathHelper.Clamp(1f - waveManager.DistanceToLine() / WarningDistance, 0f, 1f);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            model.Alpha = alpha;
            model.Update(gameTime);
            model.Draw(gameTime, spriteBatch);
        }
    }
}
