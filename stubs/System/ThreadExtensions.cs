// Stands in for Thread.SetProcessorAffinity of the Xbox 360's .NET Compact Framework, which
// pins a thread to one of the console's six hardware threads.

namespace System.Threading
{
    /// <summary>
    /// SetProcessorAffinity as an extension, so that the console code compiles here.
    /// </summary>
    public static class ThreadExtensions
    {
        /// <summary>
        /// Does nothing: this machine has no hardware threads to pin, and the scheduler places
        /// the thread.
        /// </summary>
        public static void SetProcessorAffinity(this Thread thread, int[] hardwareThreads)
        {
        }
    }
}
