// Stands in for XNA 3.1's Microsoft.Xna.Framework.Input.GamePadTriggers: both triggers.
namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The two triggers, each 0 (released) to 1 (fully pressed).
    /// </summary>
    public struct GamePadTriggers
    {
        float left;
        float right;

        public GamePadTriggers(float leftTrigger, float rightTrigger)
        {
            left = leftTrigger;
            right = rightTrigger;
        }

        public float Left
        {
            get { return left; }
        }

        public float Right
        {
            get { return right; }
        }
    }
}
