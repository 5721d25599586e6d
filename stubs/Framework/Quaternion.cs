// Stands in for XNA 3.1's Microsoft.Xna.Framework.Quaternion: a rotation as four floats.
// The work is handed to System.Numerics.Quaternion, which shares XNA's conventions.

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A rotation (X, Y, Z vector part, W scalar part).
    /// </summary>
    public struct Quaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>
        /// The rotation part of the matrix (its upper 3x3, expected free of scale).
        /// </summary>
        public static Quaternion CreateFromRotationMatrix(Matrix matrix)
        {
            return From(System.Numerics.Quaternion.CreateFromRotationMatrix(matrix.ToNumerics()));
        }

        public static void Slerp(ref Quaternion quaternion1, ref Quaternion quaternion2, float amount, out Quaternion result)
        {
            result = From(System.Numerics.Quaternion.Slerp(quaternion1.ToNumerics(), quaternion2.ToNumerics(), amount));
        }

        internal System.Numerics.Quaternion ToNumerics()
        {
            return new System.Numerics.Quaternion(X, Y, Z, W);
        }

        internal static Quaternion From(System.Numerics.Quaternion value)
        {
            return new Quaternion(value.X, value.Y, value.Z, value.W);
        }
    }
}
