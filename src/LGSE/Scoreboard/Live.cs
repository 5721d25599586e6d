using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Net;

namespace LGSE.Scoreboard
{
    /// <summary>
    /// The score tables of this console, and the network session that shares them with other
    /// consoles. While in a session, Update sends PersonalBest and the WorldsBest rows to the
    /// other gamers, and collects the rows they send in WorldsBestNetworkList, one row per
    /// gamertag, keeping the higher points.
    /// </summary>
    public class Live
    {
        public Leaderboard Leaderboard = new Leaderboard();
        public List<Score> WorldsBest = new List<Score>();
        public List<Score> FriendsBest = new List<Score>();
        /// <summary>
        /// Rows received from other consoles. TopScoreManager.AddNetworkScores merges them into
        /// WorldsBest.
        /// </summary>
        public List<Score> WorldsBestNetworkList = new List<Score>();
        public Score PersonalBest = new Score();
        public Score MyFriendsBest = new Score();

        /// <summary>
        /// Null until SearchForSession finds or makes one.
        /// </summary>
        public NetworkSession NetworkSession;

        NetworkSessionType sessionType;

        PacketWriter packetWriter = new PacketWriter();
        PacketReader packetReader = new PacketReader();

        TimeSpan sinceLastSend;
        int lastGamerCount;

        /// <summary>
        /// Sessions searched for and made are of the given type.
        /// </summary>
        public Live(Game game, NetworkSessionType type)
        {
            sessionType = type;
        }

        /// <summary>
        /// Joins the first session found, or creates one when there is none. When the network
        /// or the profile does not allow it, NetworkSession stays null and the caller may try
        /// again later.
        /// </summary>
        public void SearchForSession()
        {
            try
            {
                // One local profile joins; a session made here holds 8 gamers.
                AvailableNetworkSessionCollection sessions = NetworkSession.Find(sessionType, 1, null);

                if (sessions.Count > 0)
                {
                    NetworkSession = NetworkSession.Join(sessions[0]);
                }
                else
                {
                    NetworkSession = NetworkSession.Create(sessionType, 1, 8);
                }

                // Scores go out on the first Update in the session.
                sinceLastSend = TimeSpan.FromSeconds(1);
                lastGamerCount = 0;
            }
            catch (NetworkException ex)
            {
                Trace.WriteLine("Live - no session: " + ex.Message);
            }
            catch (GamerPrivilegeException ex)
            {
                Trace.WriteLine("Live - no session: " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps the session going, sends this console's scores and reads those received.
        /// Does nothing without a session.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            if (NetworkSession == null)
            {
                return;
            }

            NetworkSession.Update();

            // Scores go out every second, and at once when the gamers in the session change.
            sinceLastSend += gameTime.ElapsedGameTime;
            if (sinceLastSend >= TimeSpan.FromSeconds(1) || NetworkSession.AllGamers.Count != lastGamerCount)
            {
                sinceLastSend = TimeSpan.Zero;
                lastGamerCount = NetworkSession.AllGamers.Count;

                SendScores();
            }

            ReceiveScores();
        }

        /// <summary>
        /// One packet: the number of rows, then each row's gamertag and points. Rows without a
        /// gamertag (the empty scores before a profile has loaded) are left out.
        /// </summary>
        void SendScores()
        {
            if (NetworkSession.LocalGamers.Count == 0 || NetworkSession.AllGamers.Count <= NetworkSession.LocalGamers.Count)
            {
                return;
            }

            List<Score> rows = new List<Score>();
            if (PersonalBest != null && PersonalBest.GamerTag != null)
            {
                rows.Add(PersonalBest);
            }
            for (int i = 0; i < WorldsBest.Count; i++)
            {
                if (WorldsBest[i].GamerTag != null)
                {
                    rows.Add(WorldsBest[i]);
                }
            }

            packetWriter.Write(rows.Count);
            for (int i = 0; i < rows.Count; i++)
            {
                packetWriter.Write(rows[i].GamerTag);
                packetWriter.Write(rows[i].Points);
            }

            NetworkSession.LocalGamers[0].SendData(packetWriter, SendDataOptions.ReliableInOrder);
        }

        void ReceiveScores()
        {
            foreach (LocalNetworkGamer gamer in NetworkSession.LocalGamers)
            {
                while (gamer.IsDataAvailable)
                {
                    NetworkGamer sender;
                    gamer.ReceiveData(packetReader, out sender);

                    // This console's own packets carry nothing new.
                    if (sender == null || sender.IsLocal)
                    {
                        continue;
                    }

                    int count = packetReader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        string gamerTag = packetReader.ReadString();
                        int points = packetReader.ReadInt32();

                        AddNetworkScore(gamerTag, points);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a received row, or raises the row already held for that gamertag.
        /// </summary>
        void AddNetworkScore(string gamerTag, int points)
        {
            for (int i = 0; i < WorldsBestNetworkList.Count; i++)
            {
                if (WorldsBestNetworkList[i].GamerTag == gamerTag)
                {
                    if (points > WorldsBestNetworkList[i].Points)
                    {
                        WorldsBestNetworkList[i].Points = points;
                    }
                    return;
                }
            }

            WorldsBestNetworkList.Add(new Score(gamerTag, points));
        }
    }
}
