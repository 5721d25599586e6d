// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.NetworkSessionProperties.

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// Search properties for NetworkSession.Find. The stand-in matches on the session type
    /// only, so these hold nothing.
    /// </summary>
    public class NetworkSessionProperties
    {
    }
}
