// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.NetworkGamer.

using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// A gamer in a network session.
    /// </summary>
    public class NetworkGamer : Gamer
    {
        internal NetworkGamer(string gamertag)
            : base(gamertag)
        {
        }
    }
}
