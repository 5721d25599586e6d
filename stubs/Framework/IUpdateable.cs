// Stands in for XNA 3.1's Microsoft.Xna.Framework.IUpdateable: a component the game updates.
namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Updated each frame while Enabled, in UpdateOrder.
    /// </summary>
    public interface IUpdateable
    {
        bool Enabled { get; }

        int UpdateOrder { get; }

        void Update(GameTime gameTime);
    }
}
