// Stands in for XNA 3.1's Microsoft.Xna.Framework.GameComponentCollection: Game.Components.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The game's components. Components added before the game is initialized wait for
    /// Game.Initialize; components added later are initialized as they are added (on the
    /// adding thread, as XNA does), before they join the list. The game updates and draws from
    /// a copy of the list, so components may be added from another thread.
    /// </summary>
    public sealed class GameComponentCollection
    {
        readonly object sync = new object();
        readonly List<IGameComponent> items = new List<IGameComponent>();
        readonly List<IGameComponent> notYetInitialized = new List<IGameComponent>();
        bool initializeOnAdd;

        internal GameComponentCollection()
        {
        }

        public void Add(IGameComponent item)
        {
            bool initializeNow;
            lock (sync)
            {
                initializeNow = initializeOnAdd;
                if (!initializeNow)
                {
                    items.Add(item);
                    notYetInitialized.Add(item);
                }
            }

            if (initializeNow)
            {
                item.Initialize();
                lock (sync)
                {
                    items.Add(item);
                }
            }
        }

        /// <summary>
        /// Initializes the waiting components in the order they were added, including any added
        /// meanwhile. With openAfter, components added from then on are initialized by Add.
        /// </summary>
        internal void InitializeWaiting(bool openAfter)
        {
            while (true)
            {
                IGameComponent next;
                lock (sync)
                {
                    if (notYetInitialized.Count == 0)
                    {
                        if (openAfter)
                        {
                            initializeOnAdd = true;
                        }
                        return;
                    }
                    next = notYetInitialized[0];
                    notYetInitialized.RemoveAt(0);
                }
                next.Initialize();
            }
        }

        /// <summary>
        /// A copy of the list, for updating and drawing.
        /// </summary>
        internal List<IGameComponent> Copy()
        {
            lock (sync)
            {
                return new List<IGameComponent>(items);
            }
        }
    }
}
