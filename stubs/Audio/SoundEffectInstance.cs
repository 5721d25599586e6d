// Stands in for XNA 3.1's Microsoft.Xna.Framework.Audio.SoundEffectInstance.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// One playable copy of a sound. It keeps its settings and makes no sound.
    /// </summary>
    public class SoundEffectInstance
    {
        internal SoundEffectInstance()
        {
            Volume = 1.0f;
        }

        public float Volume { get; set; }

        public bool IsLooped { get; set; }

        public void Play()
        {
        }
    }
}
