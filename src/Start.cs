using System;
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AvatarOnslaught
{
    /// <summary>
    /// The "press start" screen. The first controller to press Start or A with a signed-in
    /// profile becomes the controlling player. Main's DeviceSelected handler does the rest once a
    /// storage device is chosen. Main draws the logo background before this.
    /// </summary>
    class Start
    {
        SpriteFont font;
        float pulseTime;

        public void LoadContent(Game game)
        {
            font = game.Content.Load<SpriteFont>("Fonts/ArmyMenu");
        }

        /// <summary>
        /// Checks the four controllers in order and handles the first press only. Nothing is
        /// checked once a controlling player is set; the screen then waits for the device.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            pulseTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (GameHelper.ControllingPlayer != null)
            {
                return;
            }

            for (int i = 0; i < InputState.MaxInputs; i++)
            {
                PlayerIndex index = (PlayerIndex)i;

                if (Main.Input.IsNewButtonPress(Buttons.Start, index) || Main.Input.IsNewButtonPress(Buttons.A, index))
                {
                    if (Gamer.SignedInGamers[index] != null)
                    {
                        GameHelper.ControllingPlayer = index;
                    }
                    else
                    {
                        // No profile on this pad: the Guide asks for one, and the player presses
                        // again once signed in.
                        Guide.ShowSignIn(1, false);
                    }
                    return;
                }
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The prompt swells and shrinks between 0.9 and 1.0 scale once a second.
            float wave = (float)(Math.Sin(pulseTime * 2.0 * Math.PI) + 1.0) / 2.0f;
            float scale = MathHelper.Lerp(0.9f, 1.0f, wave);

            Vector2 origin = font.MeasureString("PRESS START") / 2;
            // Centred under the logo where the loading text was.
            spriteBatch.DrawString(font, "PRESS START", new Vector2(640, 540), Color.Black, 0.0f, origin, scale, SpriteEffects.None, 0.0f);
        }
    }
}
