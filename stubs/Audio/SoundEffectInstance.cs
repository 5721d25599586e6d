// Stands in for XNA 3.1's Microsoft.Xna.Framework.Audio.SoundEffectInstance.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// One playable copy of a sound. It keeps its settings and state and makes no sound; a
    /// played instance stays Playing.
    /// </summary>
    public class SoundEffectInstance
    {
        SoundState state = SoundState.Stopped;

        internal SoundEffectInstance()
        {
            Volume = 1.0f;
        }

        public float Volume { get; set; }

        public bool IsLooped { get; set; }

        public SoundState State
        {
            get { return state; }
        }

        public void Play()
        {
            state = SoundState.Playing;
        }
    }
}
