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
        GraphicsDevice graphicsDevice;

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

        // 800 x 600 when the game asks for no size.
        public int PreferredBackBufferWidth { get; set; } = 800;

        public int PreferredBackBufferHeight { get; set; } = 600;

        public bool PreferMultiSampling { get; set; }

        /// <summary>
        /// Makes the device with the preferred back-buffer size, once.
        /// </summary>
        internal void CreateDevice()
        {
            if (graphicsDevice == null)
            {
                graphicsDevice = new GraphicsDevice(PreferredBackBufferWidth, PreferredBackBufferHeight);
            }
        }
    }
}
