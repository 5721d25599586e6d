// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.Gamer.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// A player profile, known by its gamertag. SignedInGamers holds the profiles signed in on
    /// this machine's controllers.
    /// </summary>
    public abstract class Gamer
    {
        static SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        string gamertag;

        internal Gamer(string gamertag)
        {
            this.gamertag = gamertag;
        }

        public string Gamertag
        {
            get { return gamertag; }
        }

        /// <summary>
        /// The profiles signed in now: one on controller One unless a test signed it out.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }
    }
}
