/*
 * Elapsed-time measurement behind an interface, so another implementation can be supplied.
 */
using System;

namespace PELDEBEX.Utils.Common
{
    public interface IStopWatch
    {
        void ReStart();

        TimeSpan Elapse { get; }

        void Stop();
    }
}
