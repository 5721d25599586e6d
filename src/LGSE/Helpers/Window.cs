using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace LGSE.Helpers
{
    /// <summary>
    /// A panel in the middle of the 1280x720 layout with a header line. Derived windows set
    /// Header and size, and draw their own content over it.
    /// </summary>
    public class Window
    {
        public enum backgroundColor
        {
            black,
            blue
        }

        public string Header = "";
        public Size size = new Size(500, 300);
        /// <summary>
        /// Top-left corner of the panel, worked out from size in Update.
        /// </summary>
        public Vector2 pos;
        /// <summary>
        /// A white pixel, stretched to draw panels and bars.
        /// </summary>
        public Texture2D white;
        public SpriteFont headerDesc;

        protected backgroundColor colour;

        public Window(backgroundColor colour)
        {
            this.colour = colour;
        }

        public virtual void LoadContent(Game game)
        {
            white = game.Content.Load<Texture2D>("Pixel");
            headerDesc = game.Content.Load<SpriteFont>("Fonts/ArialBlackMedium");
        }

        /// <summary>
        /// Centres the panel. For example, a 500x300 window sits at (390, 210).
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            pos = new Vector2(640 - size.Width / 2, 360 - size.Height / 2);
        }

        /// <summary>
        /// Draws the panel in its colour and the header centred along its top. Must be called
        /// inside a SpriteBatch Begin.
        /// </summary>
        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            Color panel = new Color(18, 90, 158, 189);
            if (colour == backgroundColor.black)
            {
                panel = new Color(0, 0, 0, 189);
            }

            spriteBatch.Draw(white, new Rectangle((int)pos.X, (int)pos.Y, size.Width, size.Height), panel);

            spriteBatch.DrawString(headerDesc, Header, pos + new Vector2(size.Width / 2 - headerDesc.MeasureString(Header).X / 2, 20f), Color.White);
        }
    }
}
