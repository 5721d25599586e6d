// Stands in for XNA 3.1's Microsoft.Xna.Framework.Audio.Cue.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// One cue of a sound bank. It is prepared when made, plays silently from Play until it is
    /// stopped, and prints a line when it starts and when it stops.
    /// </summary>
    public class Cue
    {
        enum CueState { Prepared, Playing, Stopped }

        string name;
        CueState state = CueState.Prepared;
        AudioEngine engine;

        internal SoundBank SoundBank;
        internal string Category;

        internal Cue(SoundBank soundBank, AudioEngine engine, string name, string category)
        {
            SoundBank = soundBank;
            this.engine = engine;
            this.name = name;
            Category = category;
        }

        public string Name
        {
            get { return name; }
        }

        public bool IsPlaying
        {
            get { return state == CueState.Playing; }
        }

        public bool IsStopped
        {
            get { return state == CueState.Stopped; }
        }

        /// <summary>
        /// Starts the cue and prints `audio: play NAME`. A cue that already plays is left alone.
        /// </summary>
        public void Play()
        {
            if (state == CueState.Playing)
            {
                return;
            }
            state = CueState.Playing;
            engine.PlayingCues.Add(this);
            StandInLog.Write("audio: play " + name);
        }

        /// <summary>
        /// Stops a playing cue and prints `audio: stop NAME`. A cue that does not play is only
        /// marked stopped.
        /// </summary>
        public void Stop(AudioStopOptions options)
        {
            if (state == CueState.Playing)
            {
                engine.PlayingCues.Remove(this);
                StandInLog.Write("audio: stop " + name);
            }
            state = CueState.Stopped;
        }

        /// <summary>
        /// Stops the cue, as disposing a cue does.
        /// </summary>
        public void Dispose()
        {
            Stop(AudioStopOptions.Immediate);
        }
    }
}
