/*
 * Wraps an action so a burst of calls runs it once, after the given quiet period passes with no
 * newer call. Each returned delegate keeps its own token source; every call swaps in a fresh one
 * and cancels the previous, so only the latest delay survives and runs the action on a pool
 * thread.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.Common
{
    public static class ActionExtensions
    {
        public static Action<T> Debounce<T>(this Action<T> action, int milliseconds = 300)
        {
            CancellationTokenSource cancelTokenSource = null;

            return arg =>
            {
                var newTokenSource = new CancellationTokenSource();
                // The atomic swap makes concurrent calls each cancel exactly the source they
                // replaced.
                Interlocked.Exchange(ref cancelTokenSource, newTokenSource)?.Cancel();

                Task.Delay(milliseconds, newTokenSource.Token)
                    .ContinueWith(t =>
                    {
                        // A canceled delay ends Canceled, so superseded calls are skipped; with
                        // 300 ms, calls at 0 and 100 ms run the action once, near 400 ms, with the
                        // second argument.
                        if (t.Status == TaskStatus.RanToCompletion)
                        {
                            action(arg);
                        }
                    },
                        TaskScheduler.Default
                    );
            };
        }

        /// <summary>
        /// The parameterless form debounces the same way.
        /// </summary>
        public static Action Debounce(this Action action, int milliseconds = 300)
        {
            CancellationTokenSource cancelTokenSource = null;

            return () =>
            {
                var newTokenSource = new CancellationTokenSource();
                Interlocked.Exchange(ref cancelTokenSource, newTokenSource)?.Cancel();

                Task.Delay(milliseconds, newTokenSource.Token)
                    .ContinueWith(t =>
                    {
                        if (t.Status == TaskStatus.RanToCompletion)
                        {
                            action();
                        }
                    },
                        TaskScheduler.Default
                    );
            };
        }
    }
}
