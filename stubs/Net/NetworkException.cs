// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.NetworkException.

using System;

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// A network failure. The code catches it; the in-process sessions never fail, so the
    /// stand-in never throws it.
    /// </summary>
    public class NetworkException : Exception
    {
    }
}
