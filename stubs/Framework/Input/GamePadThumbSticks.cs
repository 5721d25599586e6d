// Stands in for XNA 3.1's Microsoft.Xna.Framework.Input.GamePadThumbSticks: both sticks.
namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The two thumbsticks, each -1..1 on X (right positive) and Y (up positive).
    /// </summary>
    public struct GamePadThumbSticks
    {
        Vector2 left;
        Vector2 right;

        public GamePadThumbSticks(Vector2 leftThumbstick, Vector2 rightThumbstick)
        {
            left = leftThumbstick;
            right = rightThumbstick;
        }

        public Vector2 Left
        {
            get { return left; }
        }

        public Vector2 Right
        {
            get { return right; }
        }
    }
}
