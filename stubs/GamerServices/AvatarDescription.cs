// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.AvatarDescription.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// What an avatar looks like. The stand-in draws no avatars, so a description carries
    /// nothing and is always valid.
    /// </summary>
    public class AvatarDescription
    {
        internal AvatarDescription()
        {
        }

        public static AvatarDescription CreateRandom()
        {
            return new AvatarDescription();
        }
    }
}
