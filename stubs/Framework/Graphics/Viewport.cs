// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.Viewport: the drawn area of the device.
using System.Numerics;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The area of the back buffer drawn to, and the depth range.
    /// </summary>
    public struct Viewport
    {
        public int X { get; set; }

        public int Y { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public float MinDepth { get; set; }

        public float MaxDepth { get; set; }

        /// <summary>
        /// The point in screen pixels (and depth) where source is drawn by world * view *
        /// projection.
        /// </summary>
        public Vector3 Project(Vector3 source, Matrix projection, Matrix view, Matrix world)
        {
            Matrix4x4 transform = (world * view * projection).ToNumerics();
            Vector4 clip = Vector4.Transform(new Vector4(source.X, source.Y, source.Z, 1f), transform);
            float x = clip.X / clip.W;
            float y = clip.Y / clip.W;
            float z = clip.Z / clip.W;
            return new Vector3(
                (x + 1f) * 0.5f * Width + X,
                (1f - y) * 0.5f * Height + Y,
                z * (MaxDepth - MinDepth) + MinDepth);
        }
    }
}
