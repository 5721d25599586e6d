// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.AvailableNetworkSession.

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// A session that Find found and that can be joined.
    /// </summary>
    public class AvailableNetworkSession
    {
        internal NetworkSession Host;
        internal int MaxLocalGamers;

        internal AvailableNetworkSession(NetworkSession host, int maxLocalGamers)
        {
            Host = host;
            MaxLocalGamers = maxLocalGamers;
        }
    }
}
