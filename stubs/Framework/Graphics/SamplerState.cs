// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SamplerState: one texture sampler's
// addressing, kept as set.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// How one sampler addresses its texture.
    /// </summary>
    public class SamplerState
    {
        TextureAddressMode addressU = TextureAddressMode.Wrap;
        TextureAddressMode addressV = TextureAddressMode.Wrap;

        internal SamplerState()
        {
        }

        public TextureAddressMode AddressU
        {
            get { return addressU; }
            set { addressU = value; }
        }

        public TextureAddressMode AddressV
        {
            get { return addressV; }
            set { addressV = value; }
        }
    }
}
