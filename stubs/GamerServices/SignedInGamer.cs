// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.SignedInGamer.

using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// A profile signed in on a controller. Its gamertag is the machine's user name and it keeps
    /// one avatar for as long as it is signed in.
    /// </summary>
    public class SignedInGamer : Gamer
    {
        PlayerIndex playerIndex;
        AvatarDescription avatar = new AvatarDescription();

        internal SignedInGamer(PlayerIndex playerIndex)
            : base(Environment.UserName)
        {
            this.playerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }

        public AvatarDescription Avatar
        {
            get { return avatar; }
        }

        /// <summary>
        /// Stand-in only: signs out the profile on that controller, as pulling it out of the
        /// console's profile list would.
        /// </summary>
        internal static void SignOutForTest(PlayerIndex index)
        {
            SignedInGamers.SignOut(index);
        }

        /// <summary>
        /// Stand-in only: back to one fresh profile on controller One and nobody on the others.
        /// </summary>
        internal static void ResetForTest()
        {
            SignedInGamers.Reset();
        }
    }
}
