// Stands in for XNA 3.1's Microsoft.Xna.Framework.GameServiceContainer: Game.Services.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Services of the game, one object per type.
    /// </summary>
    public class GameServiceContainer : IServiceProvider
    {
        readonly object sync = new object();
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>
        /// Adds a service; a second service of the same type throws ArgumentException.
        /// </summary>
        public void AddService(Type type, object provider)
        {
            lock (sync)
            {
                if (services.ContainsKey(type))
                {
                    throw new ArgumentException("A service of type " + type.FullName + " is already present.");
                }
                services.Add(type, provider);
            }
        }

        /// <summary>
        /// The service of that type, or null.
        /// </summary>
        public object GetService(Type serviceType)
        {
            lock (sync)
            {
                object provider;
                services.TryGetValue(serviceType, out provider);
                return provider;
            }
        }
    }
}
