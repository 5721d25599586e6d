// Stands in for XNA 3.1's Microsoft.Xna.Framework.Audio.SoundEffect.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// A loaded sound. The content manager makes it from a silent placeholder; playing it makes
    /// no sound.
    /// </summary>
    public class SoundEffect
    {
        internal SoundEffect()
        {
        }

        /// <summary>
        /// Fire and forget. Always succeeds, since nothing is heard.
        /// </summary>
        public bool Play()
        {
            return true;
        }

        /// <summary>
        /// Fire and forget at the given volume, pitch and pan. Always succeeds.
        /// </summary>
        public bool Play(float volume, float pitch, float pan)
        {
            return true;
        }

        /// <summary>
        /// A new stopped instance of this sound.
        /// </summary>
        public SoundEffectInstance CreateInstance()
        {
            return new SoundEffectInstance();
        }
    }
}
