/*
 * Runs and draws the purchase screen in two contexts, from the menus or during play. Outside play,
 * A or B returns to the main menu; during play, X sets the game to exit. Y calls the purchase
 * helper in both cases. The back-to-dashboard prompt is updated and drawn only during play.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using LGSE.Helpers;

namespace AvatarOnslaught
{
    internal class Purchase
    {
        Texture2D background;
        Pulse buy, backToDash;
        public void LoadContent(Game game)
        {
            background = game.Content.Load<Texture2D>("Menu/PurchaseScreen");
            buy = new Pulse(game, "Menu/BuyNow", TimeSpan.FromSeconds(1.8f), 0.6f, 0.7f);
            backToDash = new Pulse(game, "Menu/BackToDash", TimeSpan.FromSeconds(3), 0.6f, 0.7f);
        }
        public void Update(GameTime gameTime, bool inGame)
        {
            // From the menus, A and B do the same thing; neither exits the game.
            if (!inGame)
            {
                if (Main.Input.IsNewButtonPress(Buttons.A, GameHelper.ControllingPlayer))
                {
                    Main.CurrentMenu = menu.Main;
                }

                if (Main.Input.IsNewButtonPress(Buttons.B, GameHelper.ControllingPlayer))
                {
                    Main.CurrentMenu = menu.Main;
                }
            }
            else
            {
                if (Main.Input.IsNewButtonPress(Buttons.X, GameHelper.ControllingPlayer))
                {
                    Main.GameState = GameState.Exit;
                }
            }

            // Checked after the menu and exit buttons, so a Y press acts in the same frame as
            // either of them.
            if (Main.Input.IsNewButtonPress(Buttons.Y, GameHelper.ControllingPlayer))
            {
                GameHelper.Purchase();
            }

            // The buy prompt animates in both contexts.
            buy.Update(gameTime);

            if (inGame)
                backToDash.Update(gameTime);
        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, bool inGame)
        {
            spriteBatch.Draw(background, Vector2.Zero, Color.White);
            // The prompts use fixed screen coordinates and do not depend on the background's
            // layout in code.
            buy.Draw(gameTime, spriteBatch, new Vector2(1019,526));

            if(inGame)
                backToDash.Draw(gameTime, spriteBatch, new Vector2(233,538));
        }
    }
}
