// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.GamerPrivilegeException.

using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// A profile lacking a privilege (such as online play). The code catches it; the stand-in's
    /// profile has every privilege, so it is never thrown.
    /// </summary>
    public class GamerPrivilegeException : Exception
    {
    }
}
