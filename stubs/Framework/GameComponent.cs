// Stands in for XNA 3.1's Microsoft.Xna.Framework.GameComponent: an updated part of the game.
namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A component that belongs to a game and is updated with it.
    /// </summary>
    public class GameComponent : IGameComponent, IUpdateable
    {
        Game game;
        bool enabled = true;
        int updateOrder;

        public GameComponent(Game game)
        {
            this.game = game;
        }

        public Game Game
        {
            get { return game; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public int UpdateOrder
        {
            get { return updateOrder; }
            set { updateOrder = value; }
        }

        public virtual void Initialize()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }
    }
}
