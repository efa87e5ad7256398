/*
 * Thread calls behind an interface; Sleep takes either milliseconds or a TimeSpan.
 */
using System;

namespace PELDEBEX.Utils.Common
{
    public interface IThread
    {
        void Sleep(int millisecondsTimeout);

        void Sleep(TimeSpan timeSpan);

        void ResetAbort();
    }
}
