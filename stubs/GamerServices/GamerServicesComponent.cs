// Stands in for XNA 3.1's Microsoft.Xna.Framework.GamerServices.GamerServicesComponent.

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// On the console this pumps the sign-in service and the Guide. The stand-in's services need
    /// no pumping, so it is a plain component.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
