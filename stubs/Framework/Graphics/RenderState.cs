// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.RenderState: the device states the
// game sets for 3D and alpha drawing. They are kept as set; nothing is rendered.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Depth, blending, alpha test and culling settings of the device.
    /// </summary>
    public class RenderState
    {
        bool depthBufferEnable = true;
        bool depthBufferWriteEnable = true;
        bool alphaBlendEnable;
        Blend sourceBlend = Blend.One;
        Blend destinationBlend = Blend.Zero;
        bool alphaTestEnable;
        CullMode cullMode = CullMode.CullCounterClockwiseFace;

        internal RenderState()
        {
        }

        public bool DepthBufferEnable
        {
            get { return depthBufferEnable; }
            set { depthBufferEnable = value; }
        }

        public bool DepthBufferWriteEnable
        {
            get { return depthBufferWriteEnable; }
            set { depthBufferWriteEnable = value; }
        }

        public bool AlphaBlendEnable
        {
            get { return alphaBlendEnable; }
            set { alphaBlendEnable = value; }
        }

        public Blend SourceBlend
        {
            get { return sourceBlend; }
            set { sourceBlend = value; }
        }

        public Blend DestinationBlend
        {
            get { return destinationBlend; }
            set { destinationBlend = value; }
        }

        public bool AlphaTestEnable
        {
            get { return alphaTestEnable; }
            set { alphaTestEnable = value; }
        }

        public CullMode CullMode
        {
            get { return cullMode; }
            set { cullMode = value; }
        }
    }
}
