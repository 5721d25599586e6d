// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.GraphicsDevice: the device the game
// draws with. It draws nothing; it keeps its states and records what each frame drew.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The device of the back buffer. The frame record lists, in first-drawn order and each once,
    /// the named textures and the coloured strings drawn since the frame began.
    /// </summary>
    public class GraphicsDevice
    {
        readonly PresentationParameters presentationParameters = new PresentationParameters();
        readonly RenderState renderState = new RenderState();
        readonly SamplerStateCollection samplerStates = new SamplerStateCollection();
        readonly List<string> frameItems = new List<string>();
        Viewport viewport;

        internal GraphicsDevice(int backBufferWidth, int backBufferHeight)
        {
            presentationParameters.BackBufferWidth = backBufferWidth;
            presentationParameters.BackBufferHeight = backBufferHeight;
            presentationParameters.BackBufferFormat = SurfaceFormat.Color;

            viewport.X = 0;
            viewport.Y = 0;
            viewport.Width = backBufferWidth;
            viewport.Height = backBufferHeight;
            viewport.MinDepth = 0f;
            viewport.MaxDepth = 1f;
        }

        public Viewport Viewport
        {
            get { return viewport; }
        }

        public RenderState RenderState
        {
            get { return renderState; }
        }

        public SamplerStateCollection SamplerStates
        {
            get { return samplerStates; }
        }

        public PresentationParameters PresentationParameters
        {
            get { return presentationParameters; }
        }

        /// <summary>
        /// Clears the back buffer (nothing to clear here).
        /// </summary>
        public void Clear(Color color)
        {
        }

        /// <summary>
        /// Copies the back buffer into the texture (it holds no pixels here).
        /// </summary>
        public void ResolveBackBuffer(ResolveTexture2D resolveTarget)
        {
        }

        /// <summary>
        /// Starts a new frame record.
        /// </summary>
        internal void BeginFrame()
        {
            frameItems.Clear();
        }

        /// <summary>
        /// Adds an item to the frame record unless it is already there.
        /// </summary>
        internal void Record(string item)
        {
            if (!frameItems.Contains(item))
            {
                frameItems.Add(item);
            }
        }

        /// <summary>
        /// The frame record as printed after "screen: ".
        /// </summary>
        internal string FrameText()
        {
            return string.Join(" | ", frameItems);
        }
    }
}
