// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.AvatarBone.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// Named bone indices of the avatar skeleton (AvatarRenderer.ParentBones gives its shape).
    /// Only the bones the code names are listed.
    /// </summary>
    public enum AvatarBone
    {
        BackLower = 1,
        HandRight = 32
    }
}
