// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.NetworkSession.

using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// One console's view of a network session. There are no other consoles: a session lives
    /// in this process as the NetworkSession objects that created or joined it, each standing
    /// for one console. Create makes a session that Find then returns; Join adds another view.
    /// Each view's AllGamers holds its own local gamers and a NetworkGamer for each local gamer
    /// of the other views; packets go straight into the receivers' queues.
    /// </summary>
    public class NetworkSession
    {
        /// <summary>
        /// The sessions created in this process.
        /// </summary>
        static List<NetworkSession> createdSessions = new List<NetworkSession>();

        NetworkSessionType sessionType;

        /// <summary>
        /// Every view of this session, shared by them all.
        /// </summary>
        List<NetworkSession> views;

        List<LocalNetworkGamer> localGamers = new List<LocalNetworkGamer>();
        List<NetworkGamer> allGamers = new List<NetworkGamer>();
        GamerCollection<LocalNetworkGamer> localGamersView;
        GamerCollection<NetworkGamer> allGamersView;

        /// <summary>
        /// A new view of the session whose views are given. The signed-in profiles, up to
        /// maxLocalGamers, join as its local gamers, and the views meet each other's gamers.
        /// </summary>
        NetworkSession(NetworkSessionType sessionType, List<NetworkSession> views, int maxLocalGamers)
        {
            this.sessionType = sessionType;
            this.views = views;
            localGamersView = new GamerCollection<LocalNetworkGamer>(localGamers);
            allGamersView = new GamerCollection<NetworkGamer>(allGamers);

            for (int i = 0; i < Gamer.SignedInGamers.Count && i < maxLocalGamers; i++)
            {
                LocalNetworkGamer gamer = new LocalNetworkGamer(this, Gamer.SignedInGamers[i]);
                localGamers.Add(gamer);
                allGamers.Add(gamer);
            }

            for (int i = 0; i < views.Count; i++)
            {
                for (int j = 0; j < views[i].localGamers.Count; j++)
                {
                    allGamers.Add(new NetworkGamer(views[i].localGamers[j]));
                }
                for (int j = 0; j < localGamers.Count; j++)
                {
                    views[i].allGamers.Add(new NetworkGamer(localGamers[j]));
                }
            }
            views.Add(this);
        }

        /// <summary>
        /// Makes a new session with this view as its host, which Find then returns.
        /// </summary>
        public static NetworkSession Create(NetworkSessionType sessionType, int maxLocalGamers, int maxGamers)
        {
            NetworkSession session = new NetworkSession(sessionType, new List<NetworkSession>(), maxLocalGamers);
            createdSessions.Add(session);
            return session;
        }

        /// <summary>
        /// The sessions of that type created in this process.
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
        /// A new view of the found session.
        /// </summary>
        public static NetworkSession Join(AvailableNetworkSession availableSession)
        {
            NetworkSession host = availableSession.Host;
            return new NetworkSession(host.sessionType, host.views, availableSession.MaxLocalGamers);
        }

        /// <summary>
        /// Stand-in only: forgets every session made so far, so Find returns none.
        /// </summary>
        internal static void ResetForTest()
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

        /// <summary>
        /// Puts a packet into the queue of every local gamer of every view but the sender, with
        /// the sender as that view sees it.
        /// </summary>
        internal void Deliver(LocalNetworkGamer sender, byte[] packet)
        {
            for (int i = 0; i < views.Count; i++)
            {
                NetworkGamer senderSeen = sender;
                if (views[i] != this)
                {
                    senderSeen = views[i].allGamers.Find(gamer => gamer.Original == sender);
                }
                for (int j = 0; j < views[i].localGamers.Count; j++)
                {
                    if (views[i].localGamers[j] != sender)
                    {
                        views[i].localGamers[j].Receive(senderSeen, packet);
                    }
                }
            }
        }
    }
}
