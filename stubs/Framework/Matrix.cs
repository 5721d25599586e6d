// Stands in for XNA 3.1's Microsoft.Xna.Framework.Matrix: a 4x4 float matrix in XNA's
// conventions (row vectors, right-handed). The work is handed to System.Numerics.Matrix4x4,
// which shares those conventions and the M11..M44 layout.
using System.Numerics;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A 4x4 transform; a vector is a row multiplied on the left, so A * B applies A first.
    /// </summary>
    public struct Matrix
    {
        public float M11;
        public float M12;
        public float M13;
        public float M14;
        public float M21;
        public float M22;
        public float M23;
        public float M24;
        public float M31;
        public float M32;
        public float M33;
        public float M34;
        public float M41;
        public float M42;
        public float M43;
        public float M44;

        public Matrix(float m11, float m12, float m13, float m14,
                      float m21, float m22, float m23, float m24,
                      float m31, float m32, float m33, float m34,
                      float m41, float m42, float m43, float m44)
        {
            M11 = m11; M12 = m12; M13 = m13; M14 = m14;
            M21 = m21; M22 = m22; M23 = m23; M24 = m24;
            M31 = m31; M32 = m32; M33 = m33; M34 = m34;
            M41 = m41; M42 = m42; M43 = m43; M44 = m44;
        }

        public static Matrix Identity
        {
            get { return From(Matrix4x4.Identity); }
        }

        /// <summary>
        /// The translation row (M41, M42, M43).
        /// </summary>
        public Vector3 Translation
        {
            get { return new Vector3(M41, M42, M43); }
        }

        public static Matrix CreateScale(float scale)
        {
            return From(Matrix4x4.CreateScale(scale));
        }

        public static Matrix CreateTranslation(Vector3 position)
        {
            return From(Matrix4x4.CreateTranslation(position.ToNumerics()));
        }

        public static Matrix CreateRotationY(float radians)
        {
            return From(Matrix4x4.CreateRotationY(radians));
        }

        /// <summary>
        /// Rotation by angle radians about axis (expected unit length; not normalised here).
        /// </summary>
        public static Matrix CreateFromAxisAngle(Vector3 axis, float angle)
        {
            return From(Matrix4x4.CreateFromAxisAngle(axis.ToNumerics(), angle));
        }

        public static Matrix CreateFromQuaternion(Quaternion quaternion)
        {
            return From(Matrix4x4.CreateFromQuaternion(quaternion.ToNumerics()));
        }

        /// <summary>
        /// Roll about Z, then pitch about X, then yaw about Y.
        /// </summary>
        public static Matrix CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            return From(Matrix4x4.CreateFromYawPitchRoll(yaw, pitch, roll));
        }

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            return From(Matrix4x4.CreateLookAt(cameraPosition.ToNumerics(), cameraTarget.ToNumerics(), cameraUpVector.ToNumerics()));
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            return From(Matrix4x4.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, nearPlaneDistance, farPlaneDistance));
        }

        public static Matrix Multiply(Matrix matrix1, Matrix matrix2)
        {
            return From(Matrix4x4.Multiply(matrix1.ToNumerics(), matrix2.ToNumerics()));
        }

        public static Matrix operator *(Matrix matrix1, Matrix matrix2)
        {
            return Multiply(matrix1, matrix2);
        }

        internal Matrix4x4 ToNumerics()
        {
            return new Matrix4x4(M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44);
        }

        internal static Matrix From(Matrix4x4 m)
        {
            return new Matrix(m.M11, m.M12, m.M13, m.M14, m.M21, m.M22, m.M23, m.M24,
                              m.M31, m.M32, m.M33, m.M34, m.M41, m.M42, m.M43, m.M44);
        }
    }
}
