/*
 * Declares a background job runner keyed by Guid: the BeginRun and BeginRunAction overloads take a
 * function or action with up to seven bound arguments and return an id, and GetProgress, Cancel
 * and EndRun take that id. Every job's own signature ends with an IProgress<AsyncRequestProgress>
 * for reporting and a CancellationToken.
 */
using System;
using System.Threading;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Runs jobs in the background under an id whose progress, result and cancellation are asked for later.
    /// </summary>
    public interface IAsyncRequestCache
    {
        /// <summary>
        /// Start and Stop have the same shape as IMonitor's pair, but this interface does not
        /// extend IMonitor.
        /// </summary>
        void Start();

        void Stop();

        /// <summary>
        /// Returns the same AsyncRequestProgress type that each job reports through its IProgress
        /// argument.
        /// </summary>
        AsyncRequestProgress GetProgress(Guid requestId);

        /// <summary>
        /// The generic form fits jobs started with BeginRun, whose functions return a TResult; the
        /// non-generic form below fits BeginRunAction jobs, whose actions return nothing.
        /// </summary>
        T EndRun<T>(Guid requestId);

        void EndRun(Guid requestId);

        /// <summary>
        /// A job sees cancellation only through the CancellationToken in its signature, and .NET
        /// cancellation tokens are cooperative, so the job's code has to check that token for a
        /// cancel to take effect.
        /// </summary>
        void Cancel(Guid requestId);

        /// <summary>
        /// In every overload the bound TParam values come first in action's signature, ahead of the
        /// reporter and the token; for example, BeginRun&lt;int, string, bool&gt;(f, 5, "x") needs
        /// f to be a Func&lt;int, string, IProgress&lt;AsyncRequestProgress&gt;, CancellationToken,
        /// bool&gt;.
        /// </summary>
        Guid BeginRun<TResult>(Func<IProgress<AsyncRequestProgress>, CancellationToken, TResult> action);

        Guid BeginRun<TParam1, TResult>(Func<TParam1, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1);

        Guid BeginRun<TParam1, TParam2, TResult>(Func<TParam1, TParam2, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2);

        Guid BeginRun<TParam1, TParam2, TParam3, TResult>(Func<TParam1, TParam2, TParam3, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2, TParam3 param3);

        Guid BeginRun<TParam1, TParam2, TParam3, TParam4, TResult>(Func<TParam1, TParam2, TParam3, TParam4, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4);

        Guid BeginRun<TParam1, TParam2, TParam3, TParam4, TParam5, TResult>(Func<TParam1, TParam2, TParam3, TParam4, TParam5, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5);

        Guid BeginRun<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, TResult>(Func<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5, TParam6 param6);

        /// <summary>
        /// Seven is the largest count of bound arguments among these overloads.
        /// </summary>
        Guid BeginRun<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, TParam7, TResult>(Func<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, TParam7, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5, TParam6 param6, TParam7 param7);

        /// <summary>
        /// These are the Action counterparts of BeginRun, with the same argument order.
        /// </summary>
        Guid BeginRunAction(Action<IProgress<AsyncRequestProgress>, CancellationToken> action);

        Guid BeginRunAction<TParam1>(Action<TParam1, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1);

        Guid BeginRunAction<TParam1, TParam2>(Action<TParam1, TParam2, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2);

        Guid BeginRunAction<TParam1, TParam2, TParam3>(Action<TParam1, TParam2, TParam3, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2, TParam3 param3);

        Guid BeginRunAction<TParam1, TParam2, TParam3, TParam4>(Action<TParam1, TParam2, TParam3, TParam4, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4);

        Guid BeginRunAction<TParam1, TParam2, TParam3, TParam4, TParam5>(Action<TParam1, TParam2, TParam3, TParam4, TParam5, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5);

        Guid BeginRunAction<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6>(Action<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5, TParam6 param6);

        Guid BeginRunAction<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, TParam7>(Action<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, TParam7, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5, TParam6 param6, TParam7 param7);
    }
}
