namespace LGSE.Scoreboard
{
    /// <summary>
    /// One row of a score table: who and how many points. Public fields and a parameterless
    /// constructor, so XmlSerializer can write and read it.
    /// </summary>
    public class Score
    {
        public string GamerTag;
        public int Points;

        public Score()
        {
        }

        public Score(string gamerTag, int points)
        {
            GamerTag = gamerTag;
            Points = points;
        }
    }
}
