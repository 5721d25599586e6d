// Stands in for XNA 3.1's Microsoft.Xna.Framework.GraphicsDeviceManager: the back-buffer
// settings of the game and the device made from them.
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Holds the preferred back-buffer size; the device is made with it when the game starts.
    /// </summary>
    public class GraphicsDeviceManager
    {
        /// <summary>
        /// The back-buffer size when the game asks for none.
        /// </summary>
        const int DefaultBackBufferWidth = 800;
        const int DefaultBackBufferHeight = 600;

        GraphicsDevice graphicsDevice;
        int preferredBackBufferWidth = DefaultBackBufferWidth;
        int preferredBackBufferHeight = DefaultBackBufferHeight;

        public GraphicsDeviceManager(Game game)
        {
            game.GraphicsDeviceManager = this;
        }

        /// <summary>
        /// Null until the game starts.
        /// </summary>
        public GraphicsDevice GraphicsDevice
        {
            get { return graphicsDevice; }
        }

        public int PreferredBackBufferWidth
        {
            get { return preferredBackBufferWidth; }
            set { preferredBackBufferWidth = value; }
        }

        public int PreferredBackBufferHeight
        {
            get { return preferredBackBufferHeight; }
            set { preferredBackBufferHeight = value; }
        }

        public bool PreferMultiSampling { get; set; }

        /// <summary>
        /// Makes the device with the preferred back-buffer size, once.
        /// </summary>
        internal void CreateDevice()
        {
            if (graphicsDevice == null)
            {
                graphicsDevice = new GraphicsDevice(preferredBackBufferWidth, preferredBackBufferHeight);
            }
        }
    }
}
