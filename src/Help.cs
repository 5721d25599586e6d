/*
 * Shows one full-screen help image and sends the player back to the main menu. LoadContent must
 * run before Draw so the texture exists. Update only watches the controlling player's gamepad, and
 * either A or Start sets Main.CurrentMenu to the main menu.
 */
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace AvatarOnslaught
{
    class Help
    {

        Texture2D help;

        public void LoadContent(Game game)
        {
            this.help = game.Content.Load<Texture2D>("Menu/Help");
        }
        public void Update(GameTime gameTime)
        {
            if(Main.Input.IsNewButtonPress(Buttons.A, GameHelper.ControllingPlayer))
            {
                Main.CurrentMenu = menu.Main;
            }
            if (Main.Input.IsNewButtonPress(Buttons.Start, GameHelper.ControllingPlayer))
            {
                Main.CurrentMenu = menu.Main;
            }
        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The image is drawn at the origin without a tint, so its own size decides how much of
            // the screen it covers.
            spriteBatch.Draw(this.help, Vector2.Zero, Color.White);
        }
    }
}
