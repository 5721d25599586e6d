// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.Texture: the base of textures, with
// the Name XNA's graphics resources carry (the asset name for loaded content).
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A texture; Name is the asset name it was loaded as, or null.
    /// </summary>
    public abstract class Texture
    {
        public string Name { get; set; }
    }
}
