// Stands in for XNA 3.1's Microsoft.Xna.Framework.Input.GamePadTriggers: only the
// right trigger, the one the game reads.
namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The right trigger, 0 (released) to 1 (fully pressed).
    /// </summary>
    public struct GamePadTriggers
    {
        float right;

        internal GamePadTriggers(float rightTrigger)
        {
            right = rightTrigger;
        }

        public float Right
        {
            get { return right; }
        }
    }
}
