/*
 * Enters a Monitor on the given object, waiting up to 10 seconds by default and throwing
 * LockTimeoutException on timeout. Dispose exits the Monitor, so it must run on the entering
 * thread, as a synchronous using does.
 */
using System;
using System.Threading;

namespace PELDEBEX.Utils.Common
{
    public struct TimedLock : IDisposable
    {
        private readonly object _Target;

        private TimedLock(object o)
        {
            _Target = o;
        }

        public void Dispose()
        {
            Monitor.Exit(_Target);
        }

        public static TimedLock Lock(object o)
        {
            return Lock(o, TimeSpan.FromSeconds(10));
        }

        public static TimedLock Lock(object o, TimeSpan timeout)
        {
            TimedLock tl = new TimedLock(o);
            if (!Monitor.TryEnter(o, timeout))
                throw new LockTimeoutException("Timeout waiting for exclusive access");
            return tl;
        }
    }
}
