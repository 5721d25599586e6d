using System;
using LGSE.Helpers;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AvatarOnslaught
{
    /// <summary>
    /// The credits: a full-screen picture and a few random avatars standing right of the menu
    /// area, each playing its own animation. A or B returns to the main menu.
    /// </summary>
    class Credits
    {
        Texture2D picture;
        MenuAvatar[] avatars = new MenuAvatar[3];

        public void LoadContent(Game game)
        {
            picture = game.Content.Load<Texture2D>("Menu/Credits");
            AvatarAnimationPreset[] animations = { AvatarAnimationPreset.Wave, AvatarAnimationPreset.Celebrate, AvatarAnimationPreset.Clap };

            for (int i = 0; i < avatars.Length; i++)
            {
                avatars[i] = new MenuAvatar(animations[i]);
                avatars[i].LoadContent(game);
                avatars[i].Position = new Vector3(4 + 4 * i, 0, -10);
                avatars[i].AvatarDescription = AvatarDescription.CreateRandom();
            }
        }

        public void Update(GameTime gameTime)
        {
            for (int i = 0; i < avatars.Length; i++)
            {
                avatars[i].Update(gameTime);
            }

            if (Main.Input.IsNewButtonPress(Buttons.A, GameHelper.ControllingPlayer))
            {
                Main.CurrentMenu = menu.Main;
            }
            if (Main.Input.IsNewButtonPress(Buttons.B, GameHelper.ControllingPlayer))
            {
                Main.CurrentMenu = menu.Main;
            }
        }

        /// <summary>
        /// Drawn by Main before the sprite batch, with 3D render states. Each avatar takes the
        /// camera's view and projection as it draws.
        /// </summary>
        public void DrawAvatars(GameTime gameTime)
        {
            GameHelper.Enable3DDrawing(Main.Graphics.GraphicsDevice);

            for (int i = 0; i < avatars.Length; i++)
            {
                avatars[i].Draw(gameTime, null);
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The picture covers the screen; the avatars, drawn before it, show through its clear
            // part on the right.
            spriteBatch.Draw(picture, Vector2.Zero, Color.White);
        }
    }
}
