// Stands in for XNA 3.1's Microsoft.Xna.Framework.Graphics.EffectParameter: one shader input,
// keeping the last value set.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// A named effect input.
    /// </summary>
    public sealed class EffectParameter
    {
        readonly string name;
        object value;

        internal EffectParameter(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public void SetValue(float value)
        {
            this.value = value;
        }

        public void SetValue(Vector2 value)
        {
            this.value = value;
        }

        public void SetValue(Matrix value)
        {
            this.value = value;
        }

        public void SetValue(Texture value)
        {
            this.value = value;
        }
    }
}
