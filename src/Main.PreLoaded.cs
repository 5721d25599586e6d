/*
 * Serializable containers for a list of score entries, each pairing a score with a gamer tag.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Storage;

namespace AvatarOnslaught
{
    [Serializable]
    public class PreLoaded
    {
        public List<TopPreLoaded> PreLoadedList { get; set; }
    }
    [Serializable]
    public class TopPreLoaded
    {
        public int Score;
        public string GamerTag;
    }
}
