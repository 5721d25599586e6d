using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Storage;
using AvatarOnslaught;
using LGSE.Helpers;

namespace LGSE.Scoreboard
{
    /// <summary>
    /// Merges the scores received from other consoles into the world table, and saves the
    /// tables of Main.Live to the storage device.
    /// </summary>
    public class TopScoreManager
    {
        /// <summary>
        /// Makes Main.Live.WorldsBest hold one row per gamertag from itself and
        /// WorldsBestNetworkList, with the higher points where both have one, highest first,
        /// at most 100 rows.
        /// </summary>
        public void AddNetworkScores()
        {
            List<Score> merged = new List<Score>();

            foreach (Score score in Main.Live.WorldsBest.Concat(Main.Live.WorldsBestNetworkList))
            {
                Score existing = merged.Find(x => x.GamerTag == score.GamerTag);

                if (existing == null)
                {
                    merged.Add(new Score(score.GamerTag, score.Points));
                }
                else if (score.Points > existing.Points)
                {
                    existing.Points = score.Points;
                }
            }

            Main.Live.WorldsBest = merged.OrderByDescending(x => x.Points).Take(100).ToList();
        }

        /// <summary>
        /// Writes Main.Live's tables as a Leaderboard to Top100.xml in the game's container on
        /// the selected storage device, replacing the file there. A failure is logged, not
        /// thrown, as Main does when it loads the file.
        /// </summary>
        public void SaveScores()
        {
            Leaderboard leaderboard = new Leaderboard();
            leaderboard.Top100 = Main.Live.WorldsBest;
            leaderboard.TopFriends = Main.Live.FriendsBest;
            leaderboard.PersonalBest = Main.Live.PersonalBest;
            leaderboard.FriendsBest = Main.Live.MyFriendsBest;

            StorageContainer container = null;

            try
            {
                container = GameHelper.StorageDeviceManager.Device.OpenContainer("AvatarOnslaught");
                string filename = Path.Combine(container.Path, "Top100.xml");

                Trace.WriteLine("Saving: " + filename);

                using (FileStream fs = File.Open(filename, FileMode.Create, FileAccess.Write))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Leaderboard));
                    serializer.Serialize(fs, leaderboard);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error saving Leaderboard files" + ex);
            }
            finally
            {
                if (container != null)
                {
                    container.Dispose();
                }
            }
        }
    }
}
