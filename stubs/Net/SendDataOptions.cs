// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net.SendDataOptions.

using System;

namespace Microsoft.Xna.Framework.Net
{
    /// <summary>
    /// Delivery guarantees for a packet. Within one process every packet arrives, in order.
    /// </summary>
    [Flags]
    public enum SendDataOptions
    {
        Reliable = 1,
        InOrder = 2,
        ReliableInOrder = Reliable | InOrder
    }
}
