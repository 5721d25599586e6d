// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.LocalNetworkGamer.

using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// A signed-in gamer taking part in a session through one NetworkSession object. There are no
    /// other consoles, so every gamer of a session is a local gamer of some NetworkSession object
    /// in this process; each has its own queue of packets sent to it.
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
            byte[] packet = data.TakeData();
            for (int i = 0; i < session.AllGamers.Count; i++)
            {
                LocalNetworkGamer gamer = (LocalNetworkGamer)session.AllGamers[i];
                if (gamer != this)
                {
                    gamer.received.Enqueue(new KeyValuePair<NetworkGamer, byte[]>(this, packet));
                }
            }
        }

        /// <summary>
        /// Reads the oldest packet into the reader, from its start, and gives its sender. Returns
        /// the packet's length in bytes.
        /// </summary>
        public int ReceiveData(PacketReader data, out NetworkGamer sender)
        {
            KeyValuePair<NetworkGamer, byte[]> packet = received.Dequeue();
            data.Fill(packet.Value);
            sender = packet.Key;
            return packet.Value.Length;
        }
    }
}
