/*
 * A black 420 by 200 popup that tells a trial player about the upgrade limit and offers a
 * purchase. Other code shows it by setting isVisible; while visible, Y calls the purchase helper
 * and A closes it. Only the second A press after it appears closes it. Every Update hides it
 * whenever the game is not in trial mode.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using LGSE.Helpers;

namespace AvatarOnslaught
{
    class PurchasePopup : Window
    {
        Pulse continueButton, purchase;
        SpriteFont font;
        public bool isVisible;
        /// <summary>
        /// False on the first visible frame after being hidden; the first A press only sets it, so
        /// a second press is needed to close.
        /// </summary>
        bool firstTime;

        public PurchasePopup()
            : base(backgroundColor.black)
        {
            size = new Size(420, 200);
            Header = "Purchase";
        }

        public override void LoadContent(Game game)
        {
            continueButton = new Pulse(game, "Menu/Continue", TimeSpan.FromSeconds(1), 1f, 1.1f);
            purchase = new Pulse(game, "GUI/Purchase", TimeSpan.FromSeconds(1), 0.83f, 0.92f);
            font = game.Content.Load<SpriteFont>("Fonts/ArialBlackMedium");

            base.LoadContent(game);
        }

        public override void Update(GameTime gameTime)
        {
            if (isVisible)
            {
                continueButton.Update(gameTime);
                purchase.Update(gameTime);
                base.Update(gameTime);

                if (Main.Input.IsNewButtonPress(Buttons.Y, GameHelper.ControllingPlayer.Value))
                {
                    GameHelper.Purchase();
                }

                if (Main.Input.IsNewButtonPress(Buttons.A, GameHelper.ControllingPlayer.Value))
                {
                    if (firstTime)
                    {
                        isVisible = false;
                    }
                    firstTime = true;
                }
            }
            else
            {
                // Resetting while hidden makes the next showing need two A presses again.
                firstTime = false;
            }

            // Runs whether or not the popup is visible, so once trial mode ends it stays hidden
            // even if isVisible is set again.
            if (!Guide.IsTrialMode)
            {
                isVisible = false;
            }
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (isVisible)
            {
                base.Draw(gameTime, spriteBatch);

                // The line break and leading spaces indent the second line; the text sits 33 by 67
                // pixels inside the window's position.
                spriteBatch.DrawString(font, "The trial mode is limited to two upgrades.\n\r               Press Y to unlock more", pos + new Vector2(33, 67), Color.White);

                // With the 420 by 200 size, continue is drawn at pos plus (300, 170) and purchase
                // at pos plus (120, 170), both 30 pixels above the bottom edge.
                continueButton.Draw(gameTime, spriteBatch, pos + new Vector2(size.Width, size.Height) - new Vector2(120, 30));
                purchase.Draw(gameTime, spriteBatch, pos + new Vector2(120, size.Height) - new Vector2(0, 30));
            }
        }
    }
}
