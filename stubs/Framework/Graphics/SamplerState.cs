// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.SamplerState: one texture sampler's
// addressing, kept as set.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// How one sampler addresses its texture.
    /// </summary>
    public class SamplerState
    {
        internal SamplerState()
        {
        }

        public TextureAddressMode AddressU { get; set; } = TextureAddressMode.Wrap;

        public TextureAddressMode AddressV { get; set; } = TextureAddressMode.Wrap;
    }
}
