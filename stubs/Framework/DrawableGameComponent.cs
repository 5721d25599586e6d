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
        bool visible = true;
        int drawOrder;

        public DrawableGameComponent(Game game)
            : base(game)
        {
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return Game.GraphicsDevice; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public int DrawOrder
        {
            get { return drawOrder; }
            set { drawOrder = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
            LoadContent();
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void UnloadContent()
        {
        }

        public virtual void Draw(GameTime gameTime)
        {
        }
    }
}
