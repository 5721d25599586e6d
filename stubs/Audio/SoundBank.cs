// Stands in for XNA 3.1's Microsoft.Xna.Framework.Audio.SoundBank.

using System.Collections.Generic;
using System.IO;

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// The cues of a sound bank. The placeholder file holds one cue a line, `CueName=Category`.
    /// </summary>
    public class SoundBank
    {
        AudioEngine engine;
        Dictionary<string, string> categories = new Dictionary<string, string>();

        /// <summary>
        /// Reads the cue names and their categories. A relative path is taken from the current
        /// directory; a missing file throws as File.ReadAllLines does.
        /// </summary>
        public SoundBank(AudioEngine audioEngine, string filename)
        {
            engine = audioEngine;
            string[] lines = File.ReadAllLines(filename);
            for (int i = 0; i < lines.Length; i++)
            {
                int equals = lines[i].IndexOf('=');
                if (equals > 0)
                {
                    categories[lines[i].Substring(0, equals).Trim()] = lines[i].Substring(equals + 1).Trim();
                }
            }
        }

        /// <summary>
        /// True while any cue of this bank plays.
        /// </summary>
        public bool IsInUse
        {
            get
            {
                for (int i = 0; i < engine.PlayingCues.Count; i++)
                {
                    if (engine.PlayingCues[i].SoundBank == this)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// A new prepared cue of that name. An unknown name throws KeyNotFoundException.
        /// </summary>
        public Cue GetCue(string name)
        {
            return new Cue(this, engine, name, categories[name]);
        }
    }
}
