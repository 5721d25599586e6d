// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.LocalNetworkGamer.

using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// A signed-in gamer taking part in a session through one NetworkSession object. Packets
    /// sent to it wait in its own queue until it reads them.
    /// </summary>
    public class LocalNetworkGamer : NetworkGamer
    {
        NetworkSession session;
        Queue<KeyValuePair<NetworkGamer, byte[]>> received = new Queue<KeyValuePair<NetworkGamer, byte[]>>();

        internal LocalNetworkGamer(NetworkSession session, SignedInGamer signedInGamer)
            : base(signedInGamer.Gamertag)
        {
            this.session = session;
        }

        /// <summary>
        /// True while packets sent to this gamer wait to be read.
        /// </summary>
        public bool IsDataAvailable
        {
            get { return received.Count > 0; }
        }

        /// <summary>
        /// Sends the writer's data to every other gamer of the session, then empties the writer.
        /// </summary>
        public void SendData(PacketWriter data, SendDataOptions options)
        {
            session.Deliver(this, data.TakeData());
        }

        /// <summary>
        /// Reads the oldest packet into the reader, from its start, and gives its sender as this
        /// gamer's session sees it. Returns the packet's length in bytes.
        /// </summary>
        public int ReceiveData(PacketReader data, out NetworkGamer sender)
        {
            KeyValuePair<NetworkGamer, byte[]> packet = received.Dequeue();
            data.Fill(packet.Value);
            sender = packet.Key;
            return packet.Value.Length;
        }

        internal void Receive(NetworkGamer sender, byte[] packet)
        {
            received.Enqueue(new KeyValuePair<NetworkGamer, byte[]>(sender, packet));
        }
    }
}
