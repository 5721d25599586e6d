using System.Collections.Generic;

namespace LGSE.Scoreboard
{
    /// <summary>
    /// The score tables as saved to Top100.xml with XmlSerializer: the world's best hundred, the
    /// friends' table, and the player's and friends' single bests.
    /// </summary>
    public class Leaderboard
    {
        public List<Score> Top100 = new List<Score>();
        public List<Score> TopFriends = new List<Score>();
        public Score PersonalBest;
        public Score FriendsBest;
    }
}
