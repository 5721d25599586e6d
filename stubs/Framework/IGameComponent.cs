// Stands in for XNA 3.1's Microsoft.Xna.Framework.IGameComponent: what Game.Components holds.
namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A part of the game that is initialized with it.
    /// </summary>
    public interface IGameComponent
    {
        void Initialize();
    }
}
