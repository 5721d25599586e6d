using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarOnslaught
{
    /// <summary>
    /// The reload bar. While the player reloads it fills over ReloadTime less 0.25 s per
    /// ReloadTime level-up, the same wait Player.UpdateReload counts. Player keeps its own timer
    /// private, so this counts its own time while the player reloads and clears it otherwise.
    /// </summary>
    class Reloading
    {
        /// <summary>
        /// The full wait before level-ups. GUI sets it from the player each Draw.
        /// </summary>
        public float ReloadTime;

        SpriteFont font;
        Texture2D pixel;
        float time;
        /// <summary>
        /// The player's reloading flag as Draw last saw it.
        /// </summary>
        bool isReloading;

        public void LoadContent(Game game)
        {
            font = game.Content.Load<SpriteFont>("Fonts/Army");
            pixel = game.Content.Load<Texture2D>("Pixel");
        }

        /// <summary>
        /// Counts the reload time. GUI updates it only while the game runs, as Player counts its
        /// own, so a pause stops both.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (isReloading)
            {
                time += (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
        }

        /// <summary>
        /// Called inside an open SpriteBatch Begin.
        /// </summary>
        public void Draw(Player player, GameTime gameTime, SpriteBatch spriteBatch)
        {
            isReloading = player.reloading;
            if (!isReloading)
            {
                time = 0f;
                return;
            }

            // For example, 0.9 s into a 2.3 s wait with one level-up gives 0.9 / 2.05, about 0.44.
            float progress = MathHelper.Clamp(time / (ReloadTime - 0.25f * LevelUps.ReloadTime), 0f, 1f);

            // The text and the bar under it are centred at 1082, where the GUI shows the ammo count.
            Vector2 textPosition = new Vector2(1082 - font.MeasureString("Reloading").X / 2, 580);
            spriteBatch.DrawString(font, "Reloading", textPosition + new Vector2(1, 1), Color.Black);
            spriteBatch.DrawString(font, "Reloading", textPosition, Color.LightGray);

            Rectangle bar = new Rectangle(982, 635, 200, 16);
            spriteBatch.Draw(pixel, bar, Color.Black);
            spriteBatch.Draw(pixel, new Rectangle(bar.X, bar.Y, (int)(bar.Width * progress), bar.Height), Color.DarkRed);
        }
    }
}
