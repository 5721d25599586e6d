using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LGSE.Helpers
{
    /// <summary>
    /// A texture that grows and shrinks smoothly between a smallest and a largest scale, once
    /// each period. Used for buttons and prompts that should catch the eye.
    /// </summary>
    public class Pulse
    {
        Texture2D texture;
        TimeSpan period;
        float minScale;
        float maxScale;

        TimeSpan time;
        float scale;

        public Pulse(Game game, string textureAsset, TimeSpan period, float minScale, float maxScale)
        {
            texture = game.Content.Load<Texture2D>(textureAsset);
            this.period = period;
            this.minScale = minScale;
            this.maxScale = maxScale;
            scale = minScale;
        }

        /// <summary>
        /// Starts at the smallest scale, reaches the largest half way through the period and is
        /// back at the smallest at its end.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            time += gameTime.ElapsedGameTime;
            if (time >= period)
            {
                time -= period;
            }

            float phase = (float)(time.TotalSeconds / period.TotalSeconds);
            float swing = 0.5f - 0.5f * (float)Math.Cos(phase * MathHelper.TwoPi);

            scale = MathHelper.Lerp(minScale, maxScale, swing);
        }

        /// <summary>
        /// Draws the texture at its current scale with its middle on centre. Must be called
        /// inside a SpriteBatch Begin.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 centre)
        {
            Vector2 origin = new Vector2(texture.Width / 2f, texture.Height / 2f);

            spriteBatch.Draw(texture, centre, null, Color.White, 0f, origin, scale, SpriteEffects.None, 0f);
        }
    }
}
