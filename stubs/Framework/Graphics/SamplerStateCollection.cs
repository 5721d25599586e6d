// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SamplerStateCollection:
// GraphicsDevice.SamplerStates.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The device's samplers by index.
    /// </summary>
    public sealed class SamplerStateCollection
    {
        /// <summary>
        /// The number of samplers of the device.
        /// </summary>
        const int SamplerCount = 16;

        readonly SamplerState[] samplers = new SamplerState[SamplerCount];

        internal SamplerStateCollection()
        {
            for (int i = 0; i < SamplerCount; i++)
            {
                samplers[i] = new SamplerState();
            }
        }

        public SamplerState this[int index]
        {
            get { return samplers[index]; }
        }
    }
}
