namespace LGSE.Helpers
{
    /// <summary>
    /// Width and height of the back buffer in pixels.
    /// </summary>
    public class ScreenSize
    {
        public int Width;
        public int Height;

        public ScreenSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
