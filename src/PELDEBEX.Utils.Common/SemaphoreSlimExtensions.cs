/*
 * Acquires a SemaphoreSlim with a timeout (10 seconds by default) and returns a handle whose
 * Dispose releases one count, typically used in a using on the awaited result. A timed-out wait
 * throws LockTimeoutException, which TimedLock shares.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.Serialization;

namespace PELDEBEX.Utils.Common
{
    public readonly struct AsyncTimedLock : IDisposable
    {
        private readonly SemaphoreSlim _Semaphore;

        private AsyncTimedLock(SemaphoreSlim semaphore)
        {
            _Semaphore = semaphore;
        }

        public static Task<AsyncTimedLock> LockAsync(SemaphoreSlim semaphore)
        {
            return LockAsync(semaphore, TimeSpan.FromSeconds(10));
        }

        public static async Task<AsyncTimedLock> LockAsync(SemaphoreSlim semaphore, TimeSpan timeout)
        {
            if (!await semaphore.WaitAsync(timeout))
                throw new LockTimeoutException("Timeout waiting for lock");

            return new AsyncTimedLock(semaphore);
        }

        /// <summary>
        /// Each call releases once, so each acquired handle, including any struct copy, must be
        /// disposed exactly once.
        /// </summary>
        public void Dispose()
        {
            _Semaphore.Release();
        }
    }

    [Serializable]
    public class LockTimeoutException : ApplicationException
    {
        public LockTimeoutException() { }
        public LockTimeoutException(string message) : base(message) { }
        public LockTimeoutException(string message, Exception inner) : base(message, inner) { }
        protected LockTimeoutException(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
