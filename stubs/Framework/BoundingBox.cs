// Stands in for XNA 3.1's Microsoft.Xna.Framework.BoundingBox: an axis-aligned box.

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// An axis-aligned box from its smallest corner Min to its largest corner Max.
    /// </summary>
    public struct BoundingBox
    {
        public Vector3 Min;
        public Vector3 Max;

        public BoundingBox(Vector3 min, Vector3 max)
        {
            Min = min;
            Max = max;
        }

        /// <summary>
        /// True when the boxes overlap or touch.
        /// </summary>
        public bool Intersects(BoundingBox box)
        {
            return Max.X >= box.Min.X && Min.X <= box.Max.X
                && Max.Y >= box.Min.Y && Min.Y <= box.Max.Y
                && Max.Z >= box.Min.Z && Min.Z <= box.Max.Z;
        }

    }
}
