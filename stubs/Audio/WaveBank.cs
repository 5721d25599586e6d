// Stands in for XNA 3.1's Microsoft.Xna.Framework.Audio.WaveBank.

using System.IO;

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// Opens the wave bank's placeholder file; the waves themselves are never played.
    /// </summary>
    public class WaveBank
    {
        /// <summary>
        /// A relative path is taken from the current directory; a missing file throws as
        /// File.OpenRead does.
        /// </summary>
        public WaveBank(AudioEngine audioEngine, string nonStreamingWaveBankFilename)
        {
            using (File.OpenRead(nonStreamingWaveBankFilename))
            {
            }
        }
    }
}
