// Stands in for XNA 3.1's Microsoft.Xna.Framework.Content.ContentLoadException: an asset could
// not be loaded.
using System;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Thrown by ContentManager.Load when an asset cannot be loaded; the message names it.
    /// </summary>
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message)
            : base(message)
        {
        }
    }
}
