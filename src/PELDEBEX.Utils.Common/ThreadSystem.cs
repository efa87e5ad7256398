/*
 * Implements IThread by forwarding each call to the matching static Thread method, so every call
 * acts on the calling thread.
 */
using System;
using System.Threading;

namespace PELDEBEX.Utils.Common
{
    public class ThreadSystem : IThread
    {
        #region IThread.Members

        public void Sleep(int millisecondsTimeout)
        {
            Thread.Sleep(millisecondsTimeout);
        }

        public void Sleep(TimeSpan timeSpan)
        {
            Thread.Sleep(timeSpan);
        }

        public void ResetAbort()
        {
            Thread.ResetAbort();
        }

        #endregion
    }
}
