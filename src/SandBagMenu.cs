using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using LGSE.Helpers;

namespace AvatarOnslaught
{
    /// <summary>
    /// The rebuild prompt of one sandbag. Gameplay sets Hitbox each frame. While the player's
    /// HitBox meets it and the sandbag is worn or down, the prompt shows and X rebuilds the
    /// sandbag to full health.
    /// </summary>
    class SandBagMenu
    {
        public BoundingBox Hitbox;

        SpriteFont font;
        bool isShown;

        public void LoadContent(Game game)
        {
            font = game.Content.Load<SpriteFont>("Fonts/Army");
        }

        public void Reset()
        {
            isShown = false;
        }

        public void Update(SandBag sandBag, Player player, GameTime gameTime)
        {
            isShown = player.HitBox.Intersects(Hitbox) && sandBag.isWorn;

            if (isShown && Main.Input.IsNewButtonPress(Buttons.X, GameHelper.ControllingPlayer))
            {
                sandBag.Rebuild();
                isShown = false;
            }
        }

        /// <summary>
        /// Called inside an open SpriteBatch Begin.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (!isShown)
                return;

            Vector2 position = new Vector2(640, 500) - font.MeasureString("Press X to rebuild the sandbag") / 2;
            // A black copy one pixel down and right is the drop shadow, as in the GUI.
            spriteBatch.DrawString(font, "Press X to rebuild the sandbag", position + new Vector2(1, 1), Color.Black);
            spriteBatch.DrawString(font, "Press X to rebuild the sandbag", position, Color.White);
        }
    }
}
