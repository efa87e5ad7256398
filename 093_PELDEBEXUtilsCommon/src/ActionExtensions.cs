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
                cancelTokenSource?.Cancel();
                cancelTokenSource = new CancellationTokenSource();

                Task.Delay(milliseconds, cancelTokenSource.Token)
                    .ContinueWith(t =>
                    {
                        if (t.Status == TaskStatus.RanToCompletion)
                        {
                            action(arg);
                        }
                    },
                        TaskScheduler.Default
                    );
            };
        }

        public static Action Debounce(this Action action, int milliseconds = 300)
        {
            CancellationTokenSource cancelTokenSource = null;

            return () =>
            {
                cancelTokenSource?.Cancel();
                cancelTokenSource = new CancellationTokenSource();

                Task.Delay(milliseconds, cancelTokenSource.Token)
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
