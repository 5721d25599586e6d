// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.PacketWriter.

using System.IO;

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// Builds a packet in memory with BinaryWriter's Write overloads.
    /// </summary>
    public class PacketWriter : BinaryWriter
    {
        public PacketWriter()
            : base(new MemoryStream())
        {
        }

        /// <summary>
        /// The packet written so far; the writer is left empty, as sending leaves it.
        /// </summary>
        internal byte[] TakeData()
        {
            Flush();
            MemoryStream stream = (MemoryStream)BaseStream;
            byte[] packet = stream.ToArray();
            stream.SetLength(0);
            return packet;
        }
    }
}
