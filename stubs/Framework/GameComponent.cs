// Stands in for XNA 3.1's Microsoft.Xna.Framework.GameComponent: an updated part of the game.
namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A component that belongs to a game and is updated with it.
    /// </summary>
    public class GameComponent : IGameComponent, IUpdateable
    {
        Game game;

        public GameComponent(Game game)
        {
            this.game = game;
        }

        public Game Game
        {
            get { return game; }
        }

        public bool Enabled { get; set; } = true;

        public int UpdateOrder { get; set; }

        public virtual void Initialize()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }
    }
}
