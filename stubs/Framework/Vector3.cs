// Stands in for XNA 3.1's Microsoft.Xna.Framework.Vector3: a 3D vector of floats
// (right-handed: Up is +Y, Forward is -Z). The work is handed to System.Numerics.Vector3.

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Three floats, used for positions, directions, rotations in degrees and colours.
    /// </summary>
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Vector3(float value)
        {
            X = value;
            Y = value;
            Z = value;
        }

        public static Vector3 Zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 Up
        {
            get { return new Vector3(0f, 1f, 0f); }
        }

        public static Vector3 Normalize(Vector3 value)
        {
            return From(System.Numerics.Vector3.Normalize(value.ToNumerics()));
        }

        public static Vector3 Cross(Vector3 vector1, Vector3 vector2)
        {
            return From(System.Numerics.Vector3.Cross(vector1.ToNumerics(), vector2.ToNumerics()));
        }

        public static float Dot(Vector3 vector1, Vector3 vector2)
        {
            return System.Numerics.Vector3.Dot(vector1.ToNumerics(), vector2.ToNumerics());
        }

        public static void Lerp(ref Vector3 value1, ref Vector3 value2, float amount, out Vector3 result)
        {
            result = From(System.Numerics.Vector3.Lerp(value1.ToNumerics(), value2.ToNumerics(), amount));
        }

        /// <summary>
        /// The position transformed by the matrix (row vector times matrix, w = 1).
        /// </summary>
        public static Vector3 Transform(Vector3 position, Matrix matrix)
        {
            return From(System.Numerics.Vector3.Transform(position.ToNumerics(), matrix.ToNumerics()));
        }

        /// <summary>
        /// The direction transformed by the matrix without its translation.
        /// </summary>
        public static Vector3 TransformNormal(Vector3 normal, Matrix matrix)
        {
            return From(System.Numerics.Vector3.TransformNormal(normal.ToNumerics(), matrix.ToNumerics()));
        }

        public static Vector3 operator +(Vector3 value1, Vector3 value2)
        {
            return new Vector3(value1.X + value2.X, value1.Y + value2.Y, value1.Z + value2.Z);
        }

        public static Vector3 operator -(Vector3 value1, Vector3 value2)
        {
            return new Vector3(value1.X - value2.X, value1.Y - value2.Y, value1.Z - value2.Z);
        }

        public static Vector3 operator *(Vector3 value, float scaleFactor)
        {
            return new Vector3(value.X * scaleFactor, value.Y * scaleFactor, value.Z * scaleFactor);
        }

        internal System.Numerics.Vector3 ToNumerics()
        {
            return new System.Numerics.Vector3(X, Y, Z);
        }

        internal static Vector3 From(System.Numerics.Vector3 value)
        {
            return new Vector3(value.X, value.Y, value.Z);
        }
    }
}
