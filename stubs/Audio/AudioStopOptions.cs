// Stands in for XNA 3.1's Microsoft.Xna.Framework.Audio.AudioStopOptions.

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// How a cue or category stops. Both stop at once here, since nothing is heard.
    /// </summary>
    public enum AudioStopOptions
    {
        Immediate
    }
}
