/*
 * Splash logo that slowly grows for five seconds and then asks the fade, once, to move to the logo
 * screen; Draw expects a SpriteBatch the caller has already begun.
 */
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AvatarOnslaught
{
    class LighthouseLogo
    {
        Texture2D tex;

        float scale = 1.0f;

        float time = 5.0f;

        bool onceOnly = true;

        public void LoadContent(Game game)
        {
            tex = game.Content.Load<Texture2D>("Menu/LighthouseLow");
        }

        public void Update(GameTime gameTime)
        {
            // Grows by 1% of its size per second, so after the five seconds the scale is about
            // 1.05.
            scale += (float)gameTime.ElapsedGameTime.TotalSeconds * 0.01f;
            time -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (time <= 0.0f)
            {
                // Keeps FadeTo from being restarted on every later frame while time stays at or
                // below zero.
                if (onceOnly)
                {
                    onceOnly = false;
                    Main.Fade.FadeTo(GameState.LogoScreen, 1.0f);
                }
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(tex, new Vector2(640.0f, 360.0f), new Rectangle(0, 0, tex.Width, tex.Height), Color.White, 0.0f, new Vector2(tex.Width / 2, tex.Height / 2), scale, SpriteEffects.None, 0.0f);
        }
    }
}
