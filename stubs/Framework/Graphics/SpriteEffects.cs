// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SpriteEffects: sprite flips.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Flips applied to a sprite.
    /// </summary>
    [Flags]
    public enum SpriteEffects
    {
        None = 0,
    }
}
