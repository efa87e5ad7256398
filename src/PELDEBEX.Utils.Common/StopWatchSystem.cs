/*
 * Implements IStopWatch over a Stopwatch that starts stopped; ReStart zeroes and starts it, and
 * Stop pauses it.
 */
namespace PELDEBEX.Utils.Common;

using System;
using System.Diagnostics;

public class StopWatchSystem : IStopWatch
{
    private readonly Stopwatch mStopwatch;

    public StopWatchSystem() => mStopwatch = new Stopwatch();

    public void ReStart() => mStopwatch.Restart();

    public TimeSpan Elapse => mStopwatch.Elapsed;

    public void Stop() => mStopwatch.Stop();
}
