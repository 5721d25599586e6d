// Stands in for XNA 3.1's Microsoft.Xna.Framework.Media namespace. The game's files import it
// but use none of it; this one empty class gives the namespace something to hold.

namespace Microsoft.Xna.Framework.Media
{
    /// <summary>
    /// The media player. The game plays its music through the audio engine instead.
    /// </summary>
    public static class MediaPlayer
    {
    }
}
