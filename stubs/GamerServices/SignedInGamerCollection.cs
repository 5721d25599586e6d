// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.SignedInGamerCollection.

using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The signed-in profiles. Indexed by controller it gives null where nobody is signed in.
    /// </summary>
    public class SignedInGamerCollection : GamerCollection<SignedInGamer>
    {
        internal SignedInGamerCollection()
            : base(new List<SignedInGamer>())
        {
            Reset();
        }

        /// <summary>
        /// The profile signed in on that controller, or null.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].PlayerIndex == index)
                    {
                        return this[i];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Back to the start: one profile on controller One, nobody on the others.
        /// </summary>
        internal void Reset()
        {
            Items.Clear();
            Items.Add(new SignedInGamer(PlayerIndex.One));
        }

        internal void SignOut(PlayerIndex index)
        {
            SignedInGamer gamer = this[index];
            if (gamer != null)
            {
                Items.Remove(gamer);
            }
        }
    }
}
