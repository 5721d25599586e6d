// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.AvatarExpression.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// An avatar's face. The code only passes it from an animation to the renderer, and the
    /// stand-in draws no faces, so it holds nothing.
    /// </summary>
    public struct AvatarExpression
    {
    }
}
