/*
 * A blue window that shows one of nine preloaded images at a time. Each A press moves to the next
 * image, wrapping from the last back to the first, and B returns to the main menu. Draw does not
 * call the base Draw: it paints its own translucent panel, then the current image and a pulsing
 * next prompt at fixed screen points.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using LGSE.Helpers;

namespace AvatarOnslaught
{
    class OurGames : Window
    {
        /// <summary>
        /// Starts at 0 and must stay within 0 to 8, because it indexes games directly in Draw.
        /// </summary>
        int gameIndex;
        /// <summary>
        /// Nine images are loaded, and gameIndex cycles from 0 to 8.
        /// </summary>
        Texture2D[] games = new Texture2D[9];
        Pulse nextButton;
        public OurGames()
            : base(backgroundColor.blue)
        {
        }
        public override void LoadContent(Game game)
        {
            base.LoadContent(game);
            games[0] = game.Content.Load<Texture2D>("Menu/Games/myChristmas");
            games[1] = game.Content.Load<Texture2D>("Menu/Games/Avatar Cannon");
            games[2] = game.Content.Load<Texture2D>("Menu/Games/Fireplace");
            games[3] = game.Content.Load<Texture2D>("Menu/Games/myFishtank");
            games[4] = game.Content.Load<Texture2D>("Menu/Games/Avatar Rockets");
            games[5] = game.Content.Load<Texture2D>("Menu/Games/Avatar Onslaught");
            games[6] = game.Content.Load<Texture2D>("Menu/Games/Super Tricky");
            games[7] = game.Content.Load<Texture2D>("Menu/Games/Tiny Tims Tremendous Tank SS");
            games[8] = game.Content.Load<Texture2D>("Menu/Games/PelraTra");

            nextButton = new Pulse(game, "Menu/Games/Next", TimeSpan.FromSeconds(0.7f), 0.9f, 1f);
            // Header and size are set after the base load, so they override anything the base sets
            // there.
            Header = "";
            size = new Size(760, 500);
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (Main.Input.IsNewButtonPress(Buttons.A, GameHelper.ControllingPlayer.Value))
            {
                // gameIndex only increases, so it wraps from 8 back to 0. The check for negative
                // values never fires here.
                gameIndex++;
                if (gameIndex < 0)
                {
                    gameIndex = 8;
                }
                // Example: at 8, a press makes it 9, which resets to 0.
                if (gameIndex > 8)
                {
                    gameIndex = 0;
                }
            }
            if (Main.Input.IsNewButtonPress(Buttons.B, GameHelper.ControllingPlayer.Value))
            {
                Main.CurrentMenu = menu.Main;
            }

            nextButton.Update(gameTime);
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The panel is 760 wide and 510 tall (10 more than size.Height), with alpha 189.
            spriteBatch.Draw(white, pos, new Rectangle(0, 0, size.Width, size.Height + 10), new Color(18, 90, 158, 189));

            // The source rectangle covers the whole texture, so each image is drawn at its own
            // size, with its top-left corner at (300, 120) whatever the window's position.
            spriteBatch.Draw(games[gameIndex], new Vector2(300, 120), new Rectangle(0, 0, games[gameIndex].Width, games[gameIndex].Height), Color.White);
            nextButton.Draw(gameTime, spriteBatch, new Vector2(930, 590));
        }
    }
}
