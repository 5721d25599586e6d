// Stands in for XNA 3.1's Microsoft.Xna.Framework.DrawableGameComponent: a component that also
// draws and loads its own content.
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A component that is updated and drawn; Initialize calls LoadContent.
    /// </summary>
    public class DrawableGameComponent : GameComponent, IDrawable
    {
        public DrawableGameComponent(Game game)
            : base(game)
        {
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return Game.GraphicsDevice; }
        }

        public bool Visible { get; set; } = true;

        public int DrawOrder { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            LoadContent();
        }

        protected virtual void LoadContent()
        {
        }

        public virtual void Draw(GameTime gameTime)
        {
        }
    }
}
