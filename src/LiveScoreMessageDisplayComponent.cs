using LGSE.Component;
using Microsoft.Xna.Framework;

namespace AvatarOnslaught
{
    /// <summary>
    /// A second score message display, for Live news in colour (a score overtaken, a new personal
    /// best). It registers itself as the ILiveMessageDisplay service when made.
    /// </summary>
    public class LiveScoreMessageDisplayComponent : ScoreMessageDisplayComponent, ILiveMessageDisplay
    {
        public LiveScoreMessageDisplayComponent(Game game)
            : base(game, typeof(ILiveMessageDisplay))
        {
        }
    }
}
