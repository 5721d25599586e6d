// Stands in for XNA 3.1's Microsoft.Xna.Framework.Audio.AudioEngine (the XACT engine).

using System.Collections.Generic;
using System.IO;

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// Opens the engine's settings file and keeps the list of cues that are playing, so that a
    /// category can stop its own. No sound is made.
    /// </summary>
    public class AudioEngine
    {
        internal List<Cue> PlayingCues = new List<Cue>();

        /// <summary>
        /// Opens the settings file. A relative path is taken from the current directory; a
        /// missing file throws as File.OpenRead does.
        /// </summary>
        public AudioEngine(string settingsFile)
        {
            using (File.OpenRead(settingsFile))
            {
            }
        }

        /// <summary>
        /// Cues play until they are stopped, so there is nothing to advance.
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// The category of that name. The categories are those the sound bank names.
        /// </summary>
        public AudioCategory GetCategory(string name)
        {
            return new AudioCategory(this, name);
        }
    }
}
