// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.RenderState: the device states the
// game sets for 3D and alpha drawing. They are kept as set; nothing is rendered.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Depth, blending, alpha test and culling settings of the device.
    /// </summary>
    public class RenderState
    {
        internal RenderState()
        {
        }

        public bool DepthBufferEnable { get; set; } = true;

        public bool DepthBufferWriteEnable { get; set; } = true;

        public bool AlphaBlendEnable { get; set; }

        public Blend SourceBlend { get; set; } = Blend.One;

        public Blend DestinationBlend { get; set; } = Blend.Zero;

        public bool AlphaTestEnable { get; set; }

        public CullMode CullMode { get; set; } = CullMode.CullCounterClockwiseFace;
    }
}
