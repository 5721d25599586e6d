// Stands in for XNA 3.1's Microsoft.Xna.Framework.ContainmentType: how one volume holds another.
namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The answer of BoundingBox.Contains.
    /// </summary>
    public enum ContainmentType
    {
        Disjoint,
        Contains,
        Intersects,
    }
}
