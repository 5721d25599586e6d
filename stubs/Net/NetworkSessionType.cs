// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.NetworkSessionType.

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// The kind of network session. The stand-in keeps every kind in this process.
    /// </summary>
    public enum NetworkSessionType
    {
        PlayerMatch
    }
}
