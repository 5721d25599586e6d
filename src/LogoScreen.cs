/*
 * Loading screen that draws a full background and, while loading, a spinning icon and a centred
 * LOADING label. Update turns the icon, and Draw needs a SpriteBatch begun by the caller.
 */
using LGSE.Helpers;
using LGSE.Particles;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;

namespace AvatarOnslaught
{
    class LogoScreen
    {
        Texture2D background;
        Texture2D spin;

        float rotation = 0.0f;

        SpriteFont font;
        
        public void LoadContent(Game game)
        {
            font = game.Content.Load<SpriteFont>("Fonts/ArmyMenu");
            background = game.Content.Load<Texture2D>("Menu/Loading");
            spin = game.Content.Load<Texture2D>("Menu/Turning");
        }

        public void Update(GameTime gameTime)
        {
            // Turns one radian per second; the negative sign makes the spin counter-clockwise on
            // screen, since sprite rotation runs clockwise.
            rotation -= (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, bool isLoading)
        {
            spriteBatch.Draw(background, Vector2.Zero, new Rectangle(0, 0, background.Width, background.Height), Color.White, 0.0f, new Vector2(0.0f), 1.0f, SpriteEffects.None, 0.0f);

            if (isLoading)
            {
                // The origin is the texture's centre, so the icon spins in place around (1115,
                // 640) at 0.65 scale.
                spriteBatch.Draw(spin, new Vector2(1115, 640), new Rectangle(0, 0, spin.Width, spin.Height), Color.White, rotation, new Vector2(spin.Width / 2, spin.Height / 2), 0.65f, SpriteEffects.None, 0.0f);
            }

            if (isLoading)
            {
                // Centres the label on x = 640 by shifting it left by half its measured width.
                spriteBatch.DrawString(font, "LOADING", new Vector2(640.0f - (font.MeasureString("LOADING").X / 2), 520.0f), Color.Black);
            }
        }
    }
}
