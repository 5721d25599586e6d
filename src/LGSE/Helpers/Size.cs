namespace LGSE.Helpers
{
    /// <summary>
    /// Width and height of a panel in pixels of the 1280x720 layout.
    /// </summary>
    public class Size
    {
        public int Width;
        public int Height;

        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
