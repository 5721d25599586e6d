// Stands in for XNA 3.1's Microsoft.Xna.Framework.Audio.AudioCategory.

using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// A named group of cues in an engine. Stop stops every playing cue of the category.
    /// </summary>
    public struct AudioCategory
    {
        AudioEngine engine;
        string name;

        internal AudioCategory(AudioEngine engine, string name)
        {
            this.engine = engine;
            this.name = name;
        }

        /// <summary>
        /// Stops the playing cues of this category; each prints its stop line.
        /// </summary>
        public void Stop(AudioStopOptions options)
        {
            List<Cue> playing = new List<Cue>(engine.PlayingCues);
            for (int i = 0; i < playing.Count; i++)
            {
                if (playing[i].Category == name)
                {
                    playing[i].Stop(options);
                }
            }
        }
    }
}
