// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.NetworkGamer.

using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// A gamer in a network session, as one console sees it. A gamer of another console (here:
    /// a local gamer of another NetworkSession object) is seen through a NetworkGamer that
    /// stands for that local gamer.
    /// </summary>
    public class NetworkGamer : Gamer
    {
        /// <summary>
        /// The other console's local gamer this one stands for; null for a local gamer.
        /// </summary>
        internal LocalNetworkGamer Original;

        internal NetworkGamer(string gamertag)
            : base(gamertag)
        {
        }

        internal NetworkGamer(LocalNetworkGamer original)
            : base(original.Gamertag)
        {
            Original = original;
        }

        /// <summary>
        /// True for a gamer of this console.
        /// </summary>
        public bool IsLocal
        {
            get { return Original == null; }
        }
    }
}
