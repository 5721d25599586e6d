// Stands in for XNA 3.1's Microsoft.Xna.Framework.Audio.AudioStopOptions.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// How a cue or category stops: at once, the one way the game asks for.
    /// </summary>
    public enum AudioStopOptions
    {
        Immediate
    }
}
