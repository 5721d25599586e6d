// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.NetworkSession.

using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// One console's view of a network session. There are no other consoles: sessions live in
    /// this process. Create makes one that Find then returns; Join gives another view of the
    /// same session with gamers of its own. All the views of a session share one list of
    /// gamers, and packets go straight into the receivers' queues.
    /// </summary>
    public class NetworkSession : IDisposable
    {
        /// <summary>
        /// The sessions created in this process and not yet disposed.
        /// </summary>
        static List<NetworkSession> createdSessions = new List<NetworkSession>();

        NetworkSessionType sessionType;
        List<NetworkGamer> allGamers;
        List<LocalNetworkGamer> localGamers = new List<LocalNetworkGamer>();
        GamerCollection<NetworkGamer> allGamersView;
        GamerCollection<LocalNetworkGamer> localGamersView;
        bool isDisposed;

        /// <summary>
        /// A view of the session whose gamers are allGamers. The signed-in profiles, up to
        /// maxLocalGamers, join it as this view's local gamers.
        /// </summary>
        NetworkSession(NetworkSessionType sessionType, List<NetworkGamer> allGamers, int maxLocalGamers)
        {
            this.sessionType = sessionType;
            this.allGamers = allGamers;
            allGamersView = new GamerCollection<NetworkGamer>(allGamers);
            localGamersView = new GamerCollection<LocalNetworkGamer>(localGamers);

            for (int i = 0; i < Gamer.SignedInGamers.Count && i < maxLocalGamers; i++)
            {
                LocalNetworkGamer gamer = new LocalNetworkGamer(this, Gamer.SignedInGamers[i]);
                localGamers.Add(gamer);
                allGamers.Add(gamer);
            }
        }

        /// <summary>
        /// Makes a new session hosted by this view; Find returns it until it is disposed.
        /// </summary>
        public static NetworkSession Create(NetworkSessionType sessionType, int maxLocalGamers, int maxGamers)
        {
            NetworkSession session = new NetworkSession(sessionType, new List<NetworkGamer>(), maxLocalGamers);
            createdSessions.Add(session);
            return session;
        }

        /// <summary>
        /// The sessions of that type created in this process and not disposed.
        /// </summary>
        public static AvailableNetworkSessionCollection Find(NetworkSessionType sessionType, int maxLocalGamers, NetworkSessionProperties searchProperties)
        {
            List<AvailableNetworkSession> found = new List<AvailableNetworkSession>();
            for (int i = 0; i < createdSessions.Count; i++)
            {
                if (createdSessions[i].sessionType == sessionType)
                {
                    found.Add(new AvailableNetworkSession(createdSessions[i], maxLocalGamers));
                }
            }
            return new AvailableNetworkSessionCollection(found);
        }

        /// <summary>
        /// A new view of the found session; the signed-in profiles join it as its local gamers.
        /// </summary>
        public static NetworkSession Join(AvailableNetworkSession availableSession)
        {
            NetworkSession host = availableSession.Host;
            return new NetworkSession(host.sessionType, host.allGamers, availableSession.MaxLocalGamers);
        }

        /// <summary>
        /// Stand-in only: forgets every session made so far, so Find returns none.
        /// </summary>
        public static void ResetForTest()
        {
            createdSessions.Clear();
        }

        public GamerCollection<LocalNetworkGamer> LocalGamers
        {
            get { return localGamersView; }
        }

        public GamerCollection<NetworkGamer> AllGamers
        {
            get { return allGamersView; }
        }

        /// <summary>
        /// Packets are delivered when sent, so there is nothing to pump.
        /// </summary>
        public void Update()
        {
        }

        public bool IsDisposed
        {
            get { return isDisposed; }
        }

        /// <summary>
        /// This view's gamers leave the session; a created session can no longer be found.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < localGamers.Count; i++)
            {
                allGamers.Remove(localGamers[i]);
            }
            localGamers.Clear();
            createdSessions.Remove(this);
            isDisposed = true;
        }
    }
}
