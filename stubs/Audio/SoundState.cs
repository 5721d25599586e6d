// Stands in for XNA 3.1's Microsoft.Xna.Framework.Audio.SoundState.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// The state of a SoundEffectInstance.
    /// </summary>
    public enum SoundState
    {
        Playing,
        Stopped
    }
}
