/*
 * Flashes a full-screen additive overlay: after Reset, it fades in over 0.1 seconds, fades out
 * over 3 seconds, then disables itself. Update advances a timer and a phase flag, and Draw turns
 * both into the overlay's alpha.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using LGSE.Helpers;

namespace AvatarOnslaught
{
    class WaterSplat
    {
        Texture2D overlay;
        public bool isEnabled;
        float timer = 0;
        /// <summary>
        /// True while fading in, false while fading out; it is set back to true only when the
        /// fade-out finishes.
        /// </summary>
        bool direction=true;
        public WaterSplat()
        {
            isEnabled = false;
        }
        /// <summary>
        /// Does not reset direction, so calling it during a fade-out restarts at full alpha and
        /// fades out for another 3 seconds, with no fade-in.
        /// </summary>
        public void Reset()
        {
            timer = 0;
            isEnabled = true;
        }
        public void LoadContent(Game game)
        {
            overlay = game.Content.Load<Texture2D>("GUI/Dag");
        }
        public void Update(GameTime gameTime)
        {
            if (!isEnabled)
                return;

            timer += (float)gameTime.ElapsedGameTime.TotalSeconds;
            

            if (direction == true)
            {
                if (timer > 0.1f)
                {
                    direction = false;
                    // The timer restarts at each phase change, so Draw's alpha formulas use the
                    // time within the current phase.
                    timer = 0;
                }
            }
            else
            {
                if (timer > 3)
                {
                    direction = true;
                    timer = 0;
                    isEnabled = false;
                }
            }
        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (!isEnabled)
                return;

            // Draw begins and ends its own sprite batch, so it must be called outside any other
            // Begin/End pair on the same batch.
            spriteBatch.Begin(SpriteBlendMode.Additive);
            Color color = new Color(255, 255, 255, 255);

            if (direction == true)
            {
                // Example: at timer 0.05, SmoothStep(0, 255, 0.5) gives 127.5, which the byte cast
                // truncates to 127.
                color = new Color(255, 255, 255, (byte)MathHelper.SmoothStep(0, 255, timer / 0.1f));
            }
            else
            {
                // Example: 1.5 seconds into the fade-out, the amount is 0.5, so alpha is again
                // 127.
                color = new Color(255, 255, 255, (byte)MathHelper.SmoothStep(255, 0, timer / 3));
            }
            spriteBatch.Draw(overlay, new Rectangle(0, 0, Main.ScreenSize.Width, Main.ScreenSize.Height), color);
            spriteBatch.End();
        }
    }
}
