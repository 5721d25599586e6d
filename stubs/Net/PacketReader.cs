// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.PacketReader.

using System.IO;

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// Reads a received packet with BinaryReader's Read methods.
    /// </summary>
    public class PacketReader : BinaryReader
    {
        public PacketReader()
            : base(new MemoryStream())
        {
        }

        /// <summary>
        /// Replaces the contents with a received packet and rewinds to its start.
        /// </summary>
        internal void Fill(byte[] packet)
        {
            MemoryStream stream = (MemoryStream)BaseStream;
            stream.SetLength(0);
            stream.Write(packet, 0, packet.Length);
            stream.Position = 0;
        }
    }
}
