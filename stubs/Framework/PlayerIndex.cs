// Stands in for XNA 3.1's Microsoft.Xna.Framework.PlayerIndex: the four controllers.
namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A controller of the console.
    /// </summary>
    public enum PlayerIndex
    {
        One = 0,
        Two = 1,
        Three = 2,
        Four = 3,
    }
}
