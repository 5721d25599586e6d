// Stands in for XNA 3.1's Microsoft.Xna.Framework.IDrawable: a component the game draws.
namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Drawn each frame while Visible, in DrawOrder.
    /// </summary>
    public interface IDrawable
    {
        bool Visible { get; }

        int DrawOrder { get; }

        void Draw(GameTime gameTime);
    }
}
