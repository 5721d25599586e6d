// Stand-in helper for the Guide's Begin/End calls of XNA 3.1: an IAsyncResult that is
// complete when it is made.

using System;
using System.Threading;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The result of a Guide request that the stand-in answers at once, on the caller's thread.
    /// </summary>
    internal class CompletedAsyncResult : IAsyncResult
    {
        object asyncState;
        WaitHandle waitHandle;

        public CompletedAsyncResult(object asyncState)
        {
            this.asyncState = asyncState;
        }

        public object AsyncState
        {
            get { return asyncState; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                if (waitHandle == null)
                {
                    waitHandle = new ManualResetEvent(true);
                }
                return waitHandle;
            }
        }

        public bool CompletedSynchronously
        {
            get { return true; }
        }

        public bool IsCompleted
        {
            get { return true; }
        }
    }
}
