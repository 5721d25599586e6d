// Stands in for XNA 3.1's Microsoft.Xna.Framework.Quaternion: a rotation as four floats.
// The work is handed to System.Numerics.Quaternion, which shares XNA's conventions.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A rotation (X, Y, Z vector part, W scalar part).
    /// </summary>
    [Serializable]
    public struct Quaternion : IEquatable<Quaternion>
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

        public static bool operator ==(Quaternion quaternion1, Quaternion quaternion2)
        {
            return quaternion1.X == quaternion2.X && quaternion1.Y == quaternion2.Y
                && quaternion1.Z == quaternion2.Z && quaternion1.W == quaternion2.W;
        }

        public static bool operator !=(Quaternion quaternion1, Quaternion quaternion2)
        {
            return !(quaternion1 == quaternion2);
        }

        public bool Equals(Quaternion other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is Quaternion && this == (Quaternion)obj;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(X, Y, Z, W);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{X:{0} Y:{1} Z:{2} W:{3}}}", X, Y, Z, W);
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
