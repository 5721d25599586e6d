// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.GamerCollection<T>.

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// A read-only view of a list of gamers that the stand-in changes underneath.
    /// </summary>
    public class GamerCollection<T> : ReadOnlyCollection<T> where T : Gamer
    {
        internal GamerCollection(IList<T> gamers)
            : base(gamers)
        {
        }
    }
}
