// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.AvatarAnimationPreset.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The built-in avatar animations the game plays.
    /// </summary>
    public enum AvatarAnimationPreset
    {
        Celebrate,
        Clap,
        Stand0,
        Wave
    }
}
