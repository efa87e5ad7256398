/*
 * Spaces out runs so that successive calls are at least a given interval apart: per key in the
 * generic class, and across all callers in the non-generic one. Each call takes a semaphore, works
 * out how much of throttleTime is left since the last recorded run time, and records when this run
 * will happen. It then sleeps off that remainder before releasing the semaphore. Because the sleep
 * happens while the semaphore is held, callers sharing a semaphore run one at a time, each one
 * throttleTime after the one before.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.Common
{
    public class ThrottlingService<T> : IThrottlingService<T>
    {
        private readonly IDictionary<T, DateTime> _lastReceiptTimes;
        private readonly ConcurrentDictionary<T, SemaphoreSlim> _throttles;
        private IDateTime _dateTime;

        public ThrottlingService(IDateTime dateTime)
        {
            _dateTime = dateTime;
            _lastReceiptTimes = new ConcurrentDictionary<T, DateTime>();
            _throttles = new ConcurrentDictionary<T, SemaphoreSlim>();
        }

        public async Task Throttle(T key, TimeSpan throttleTime)
        {
            // GetOrAdd returns the stored semaphore when the key already exists, so every caller
            // for that key waits on the same one.
            var semaphore = _throttles.GetOrAdd(key, new SemaphoreSlim(1, 1));

            await semaphore.WaitAsync();
            try
            {
                TimeSpan? delayTime = null;
                // A key seen for the first time has no entry, so it runs at once with no delay.
                if (_lastReceiptTimes.TryGetValue(key, out var lastReceived))
                {
                    var time = _dateTime.UtcNow - lastReceived;
                    if (time < throttleTime)
                    {
                        // For example, with throttleTime 5s and the last run 2s ago, time is 2s
                        // and the caller sleeps 3s.
                        delayTime = throttleTime - time;
                    }
                }

                // The recorded time is the run time, after the delay, so a caller queued behind
                // this one waits the full interval after this run.
                _lastReceiptTimes[key] = _dateTime.UtcNow + (delayTime ?? TimeSpan.Zero);

                if (delayTime != null)
                {
                    await Task.Delay(delayTime.Value);
                }
            }
            finally
            {
                semaphore.Release();
            }
        }
    }

    public class ThrottlingService : IThrottlingService
    {
        private readonly SemaphoreSlim _lastOpenedSemaphore;
        private IDateTime _dateTime;
        private DateTime _lastOpenedTime;

        public ThrottlingService(IDateTime dateTime)
        {
            _dateTime = dateTime;
            _lastOpenedSemaphore = new SemaphoreSlim(1, 1);
        }

        public async Task Throttle(TimeSpan throttleTime)
        {
            await _lastOpenedSemaphore.WaitAsync();
            try
            {
                TimeSpan? delayTime = null;
                // _lastOpenedTime starts as the default DateTime, so the first call sees a huge
                // gap and does not wait.
                var time = _dateTime.UtcNow - _lastOpenedTime;
                if (time < throttleTime)
                {
                    delayTime = throttleTime - time;
                }

                _lastOpenedTime = _dateTime.UtcNow + (delayTime ?? TimeSpan.Zero);

                if (delayTime != null)
                {
                    await Task.Delay(delayTime.Value);
                }
            }
            finally
            {
                _lastOpenedSemaphore.Release();
            }
        }
    }
}
