/*
 * Full-screen black fade that switches the game state while the screen is fully covered. FadeTo
 * starts darkening from clear, and Update drives the timer down to 0, sets Main.GameState at full
 * black, then lets the timer climb back to 1. Draw paints a black rectangle whose alpha follows
 * the timer, and Update must run each frame for the switch to happen.
 */
using System;
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AvatarOnslaught
{
    public class Fade
    {
        private FadeTimer fadeIn = new FadeTimer();
        private Texture2D black;

        public bool hasFadedIn = false;

        public float FadeTime = 2.5f;

        bool fadeToBlack = false;
        bool FadeToNewScene = false;

        /// <summary>
        /// True from FadeTo until the state is switched at full black.
        /// </summary>
        public bool IsFading
        {
            get { return FadeToNewScene; }
        }

        GameState nextRoom;

        public void LoadContent(Game game)
        {
            black = game.Content.Load<Texture2D>("Pixel");
        }

        public void FadeTo(GameState room, float fadeTime)
        {
            nextRoom = room;
            FadeToNewScene = true;
            fadeIn.TransitionPosition = 1.0f;
            FadeTime = fadeTime;

            fadeToBlack = true;
        }

        public void Update(GameTime gameTime)
        {
            // The check runs before the timer moves, so the state changes on the frame after the
            // timer lands exactly on 0, and the same call then starts fading back in.
            if (FadeToNewScene && fadeIn.TransitionPosition == 0.0f)
            {
                Main.GameState = nextRoom;
                fadeToBlack = false;
                FadeToNewScene = false;
            }

            if (fadeToBlack)
            {
                fadeIn.UpdateTransition(gameTime, TimeSpan.FromSeconds(FadeTime), -1);
            }
            else
            {
                fadeIn.UpdateTransition(gameTime, TimeSpan.FromSeconds(FadeTime), 1);
            }

            if (!fadeToBlack)
            {
                if (fadeIn.TransitionPosition == 1.0f)
                {
                    hasFadedIn = true;
                }
                else
                {
                    hasFadedIn = false;
                }
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            // Alpha is 255 at position 0 and 0 at position 1; at 0.5 it is 127.5, stored as 127.
            spriteBatch.Draw(black, new Rectangle(0, 0, Main.ScreenSize.Width, Main.ScreenSize.Height), new Color(0, 0, 0, (byte)MathHelper.Lerp(255.0f, 0.0f, fadeIn.TransitionPosition)));
            spriteBatch.End();
        }
    }
}
