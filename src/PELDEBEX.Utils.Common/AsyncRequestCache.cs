/*
 * Runs caller-supplied work on long-running tasks and keeps a status record for each request id,
 * so callers can start work, poll its progress, cancel it and collect its result later. Each
 * BeginRun or BeginRunAction call creates an id, a cancellation source and a progress reporter. It
 * stores an InProgress record and starts the task; the worker's progress reports and the task's
 * completion handler then replace that record. Cancel signals the token and marks the record
 * Canceling, and the completion handler normally records Canceled, or Error if the worker threw.
 * All records and cancellation sources live in static dictionaries behind one static lock, shared
 * by every instance, and a background thread started by Start calls Clean about once a minute to
 * drop finished records by age.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Utils.Common
{
    public class AsyncRequestCache : IAsyncRequestCache
    {
        private static readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// Maps each request id to its latest status record. Because it is static, every instance
        /// shares it. StartTask and StartAction add an entry before the task starts, and only Clean
        /// removes entries.
        /// </summary>
        private static readonly IDictionary<Guid, AsyncRequest> _requestFromId = new Dictionary<Guid, AsyncRequest>();
        /// <summary>
        /// Holds the cancellation source for each request id. GetProgressCancellation adds it, and
        /// Clean removes it together with the matching record. Cancel signals it, and the
        /// completion handlers read its token to choose between Canceled and Done.
        /// </summary>
        private static readonly IDictionary<Guid, CancellationTokenSource> _cancelFromId = new Dictionary<Guid, CancellationTokenSource>();

        private readonly IDateTime _dateTime;
        private readonly IGuid _guid;
        /// <summary>
        /// Guards both dictionaries: every read and write of them in this class goes through
        /// TimedLock on this object. No lock is held while a worker runs.
        /// </summary>
        private static readonly object _syncLock = new object();

        private readonly IThread _thread;
        /// <summary>
        /// Set by Start and used by Stop, so Stop must only be called after Start.
        /// </summary>
        private Thread _cleaner;

        /// <summary>
        /// Time, new ids and the cleaner's sleeps all come from these abstractions rather than from
        /// the system directly.
        /// </summary>
        internal AsyncRequestCache(IDateTime dateTime, IGuid guid, IThread thread)
        {
            _dateTime = dateTime;
            _guid = guid;
            _thread = thread;
        }

        /// <summary>
        /// Starts the sweep thread that runs Cleanup. As a background thread it does not keep the
        /// process alive on its own.
        /// </summary>
        public void Start()
        {
            _cleaner = new Thread(Cleanup)
            {
                IsBackground = true,
                Name = "AsyncRequestCache Cleanup"
            };

            _cleaner.Start();
            _logger.LogInformation("Started");
        }

        /// <summary>
        /// Aborts the sweep thread and waits for it to end. Cleanup catches the abort, resets it
        /// and breaks out of its loop, so Join returns once that thread exits.
        /// </summary>
        public void Stop()
        {
            _cleaner.Abort();
            _cleaner.Join();
            _logger.LogInformation("Stopped");
        }

        /// <summary>
        /// Looks the id up under the lock and reads the progress after releasing it. The code here
        /// always replaces records rather than editing them, so the value returned is the state at
        /// the moment of the lookup. An unknown id throws, and so does an id that Clean has already
        /// removed.
        /// </summary>
        public AsyncRequestProgress GetProgress(Guid requestId)
        {
            AsyncRequest request;
            bool foundIt;
            using (TimedLock.Lock(_syncLock))
            {
                foundIt = _requestFromId.TryGetValue(requestId, out request);
            }

            if (foundIt)
            {
                return request.Progress;
            }
            else
            {
                throw new InvalidOperationException("request not found");
            }
        }

        /// <summary>
        /// Returns the stored result cast to T once the record is Done or Canceled, so a canceled
        /// job whose worker still returned a value hands that value back. An Error, Canceling or
        /// InProgress record throws with its status, and an unknown or swept id throws "request not
        /// found". The entry is not removed, so repeat calls give the same result until Clean drops
        /// it.
        /// </summary>
        public T EndRun<T>(Guid requestId)
        {
            AsyncRequest request;
            bool foundIt;
            using (TimedLock.Lock(_syncLock))
            {
                foundIt = _requestFromId.TryGetValue(requestId, out request);
            }

            if (foundIt)
            {
                if ((request.Progress.Status == AsyncRequestStatus.Done) || (request.Progress.Status == AsyncRequestStatus.Canceled))
                {
                    // Throws InvalidCastException if T does not match the worker's return type.
                    // For a BeginRunAction request Result is null, which casts only to reference
                    // or nullable types.
                    return (T)request.Result;
                }
                else
                {
                    throw new InvalidOperationException($"request is in the the {request.Progress.Status} state");
                }
            }
            else
            {
                throw new InvalidOperationException("request not found");
            }
        }

        /// <summary>
        /// Checks completion for work started with BeginRunAction, which stores no result. It
        /// returns quietly for Done or Canceled and throws otherwise, with the same messages as
        /// EndRun&lt;T&gt;.
        /// </summary>
        public void EndRun(Guid requestId)
        {
            AsyncRequest request;
            bool foundIt;
            using (TimedLock.Lock(_syncLock))
            {
                foundIt = _requestFromId.TryGetValue(requestId, out request);
            }

            if (foundIt)
            {
                if ((request.Progress.Status != AsyncRequestStatus.Done) && (request.Progress.Status != AsyncRequestStatus.Canceled))
                {
                    throw new InvalidOperationException($"request is in the the {request.Progress.Status} state");
                }
            }
            else
            {
                throw new InvalidOperationException("request not found");
            }
        }

        /// <summary>
        /// Does nothing for an unknown id. It returns without waiting for the worker, and the job
        /// only stops early if the worker checks its token.
        /// </summary>
        public void Cancel(Guid requestId)
        {
            CancellationTokenSource cancel;
            bool foundIt;

            using (TimedLock.Lock(_syncLock))
            {
                foundIt = _cancelFromId.TryGetValue(requestId, out cancel);
            }

            if (foundIt)
            {
                // The token is signalled before the status changes, so the worker may see
                // cancellation while the entry still shows its earlier status. The Canceling
                // record is later overwritten by the completion handler with Canceled, Done or
                // Error; a job that has already finished keeps its Done, Canceled or Error record.
                cancel.Cancel();
                // Cancel() above ran outside the lock, so the record is read again under the lock.
                // Its Current and Total counts are carried into the Canceling entry.
                AsyncRequest r;
                using (TimedLock.Lock(_syncLock))
                {
                    foundIt = _requestFromId.TryGetValue(requestId, out r);
                }

                if (foundIt)
                {
                    CachePutInProgressRequest(requestId, new AsyncRequestProgress(AsyncRequestStatus.Canceling,
                        r.Progress.Current, r.Progress.Total, "Cancellation requested"));
                }
            }
        }

        /// <summary>
        /// Returns the new id at once. The work is wrapped in a cold task marked LongRunning, which
        /// the default scheduler treats as a request for a dedicated thread. The worker receives
        /// the progress reporter and the token as its last two arguments.
        /// </summary>
        public Guid BeginRun<TResult>(Func<IProgress<AsyncRequestProgress>, CancellationToken, TResult> action)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var task = new Task<TResult>(() => action(progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartTask(progressAndCancelToken.Item1, task);

            return progressAndCancelToken.Item1;
        }

        /// <summary>
        /// Works like the parameterless form: the parameters are captured by the lambda and passed
        /// ahead of the reporter and the token. The overloads up to seven parameters differ only in
        /// how many they pass.
        /// </summary>
        public Guid BeginRun<TParam1, TResult>(Func<TParam1, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var task = new Task<TResult>(() => action(param1, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartTask(progressAndCancelToken.Item1, task);

            return progressAndCancelToken.Item1;
        }

        public Guid BeginRun<TParam1, TParam2, TResult>(Func<TParam1, TParam2, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var task = new Task<TResult>(() => action(param1, param2, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartTask(progressAndCancelToken.Item1, task);

            return progressAndCancelToken.Item1;
        }

        public Guid BeginRun<TParam1, TParam2, TParam3, TResult>(Func<TParam1, TParam2, TParam3, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2, TParam3 param3)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var task = new Task<TResult>(() => action(param1, param2, param3, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartTask(progressAndCancelToken.Item1, task);

            return progressAndCancelToken.Item1;
        }

        public Guid BeginRun<TParam1, TParam2, TParam3, TParam4, TResult>(Func<TParam1, TParam2, TParam3, TParam4, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var task = new Task<TResult>(() => action(param1, param2, param3, param4, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartTask(progressAndCancelToken.Item1, task);

            return progressAndCancelToken.Item1;
        }

        public Guid BeginRun<TParam1, TParam2, TParam3, TParam4, TParam5, TResult>(Func<TParam1, TParam2, TParam3, TParam4, TParam5, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var task = new Task<TResult>(() => action(param1, param2, param3, param4, param5, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartTask(progressAndCancelToken.Item1, task);

            return progressAndCancelToken.Item1;
        }

        public Guid BeginRun<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, TResult>(Func<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5, TParam6 param6)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var task = new Task<TResult>(() => action(param1, param2, param3, param4, param5, param6, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartTask(progressAndCancelToken.Item1, task);

            return progressAndCancelToken.Item1;
        }

        public Guid BeginRun<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, TParam7, TResult>(Func<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, TParam7, IProgress<AsyncRequestProgress>, CancellationToken, TResult> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5, TParam6 param6, TParam7 param7)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var task = new Task<TResult>(() => action(param1, param2, param3, param4, param5, param6, param7, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartTask(progressAndCancelToken.Item1, task);

            return progressAndCancelToken.Item1;
        }

        /// <summary>
        /// Works like BeginRun but for work with no return value. StartAction stores a null result,
        /// so these requests finish through EndRun(Guid). The parameterised overloads pass their
        /// values ahead of the reporter and the token.
        /// </summary>
        public Guid BeginRunAction(Action<IProgress<AsyncRequestProgress>, CancellationToken> action)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var runAction = new Task(() => action(progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartAction(progressAndCancelToken.Item1, runAction);

            return progressAndCancelToken.Item1;
        }

        public Guid BeginRunAction<TParam1>(Action<TParam1, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var runAction = new Task(() => action(param1, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartAction(progressAndCancelToken.Item1, runAction);

            return progressAndCancelToken.Item1;
        }

        public Guid BeginRunAction<TParam1, TParam2>(Action<TParam1, TParam2, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var runAction = new Task(() => action(param1, param2, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartAction(progressAndCancelToken.Item1, runAction);

            return progressAndCancelToken.Item1;
        }

        public Guid BeginRunAction<TParam1, TParam2, TParam3>(Action<TParam1, TParam2, TParam3, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2, TParam3 param3)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var runAction = new Task(() => action(param1, param2, param3, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartAction(progressAndCancelToken.Item1, runAction);

            return progressAndCancelToken.Item1;
        }
        public Guid BeginRunAction<TParam1, TParam2, TParam3, TParam4>(Action<TParam1, TParam2, TParam3, TParam4, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var runAction = new Task(() => action(param1, param2, param3, param4, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartAction(progressAndCancelToken.Item1, runAction);

            return progressAndCancelToken.Item1;
        }
        public Guid BeginRunAction<TParam1, TParam2, TParam3, TParam4, TParam5>(Action<TParam1, TParam2, TParam3, TParam4, TParam5, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var runAction = new Task(() => action(param1, param2, param3, param4, param5, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartAction(progressAndCancelToken.Item1, runAction);

            return progressAndCancelToken.Item1;
        }
        public Guid BeginRunAction<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6>(Action<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5, TParam6 param6)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var runAction = new Task(() => action(param1, param2, param3, param4, param5, param6, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartAction(progressAndCancelToken.Item1, runAction);

            return progressAndCancelToken.Item1;
        }
        public Guid BeginRunAction<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, TParam7>(Action<TParam1, TParam2, TParam3, TParam4, TParam5, TParam6, TParam7, IProgress<AsyncRequestProgress>, CancellationToken> action, TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4, TParam5 param5, TParam6 param6, TParam7 param7)
        {
            var progressAndCancelToken = GetProgressCancellation();

            var runAction = new Task(() => action(param1, param2, param3, param4, param5, param6, param7, progressAndCancelToken.Item2, progressAndCancelToken.Item3), TaskCreationOptions.LongRunning);
            StartAction(progressAndCancelToken.Item1, runAction);

            return progressAndCancelToken.Item1;
        }

        /// <summary>
        /// Stores progress reports, the Canceling mark and the Error record. Unlike CachePutResult,
        /// it never replaces a record that has already finished.
        /// </summary>
        private void CachePutInProgressRequest(Guid g, AsyncRequestProgress request)
        {
            // Only the check and the store need the lock, so the record is built before taking it.
            var record = new AsyncRequest(request, _dateTime);

            using (TimedLock.Lock(_syncLock))
            {
                // A finished entry (Done, Canceled or Error) is left as it is, so a late progress
                // report cannot hide the result; any other entry is replaced.
                if (!_requestFromId.TryGetValue(g, out AsyncRequest p) ||
                    (p.Progress.Status != AsyncRequestStatus.Done && p.Progress.Status != AsyncRequestStatus.Canceled && p.Progress.Status != AsyncRequestStatus.Error))
                {
                    _requestFromId[g] = record;
                }
            }
        }

        /// <summary>
        /// Overwrites without checking, for the initial InProgress record and for the final Done or
        /// Canceled record. A final result therefore replaces any Canceling or progress entry.
        /// </summary>
        private void CachePutResult(Guid g, AsyncRequest request)
        {
            using (TimedLock.Lock(_syncLock))
            {
                _requestFromId[g] = request;
            }
        }

        /// <summary>
        /// Stores the InProgress record before the task starts, so GetProgress and EndRun find the
        /// id as soon as BeginRun returns. It then registers the completion handler and starts the
        /// task.
        /// </summary>
        private void StartTask<ResutlT>(Guid requestId, Task<ResutlT> task)
        {
            var progress = new AsyncRequestProgress(AsyncRequestStatus.InProgress, 0, 0, "Waiting for worker thread to start...");
            var requestRecord = new AsyncRequest(progress, _dateTime);
            CachePutResult(requestId, requestRecord);

            var awaiter = task.GetAwaiter();
            awaiter.OnCompleted(() =>
            {
                try
                {
                    // GetResult rethrows the worker's own exception rather than an
                    // AggregateException, and it also throws if the task ended canceled. Every
                    // failure therefore reaches the catch below, and the Error message is the
                    // worker's own text.
                    var result = awaiter.GetResult();
                    bool canceled = false;

                    using (TimedLock.Lock(_syncLock))
                    {
                        if (_cancelFromId.TryGetValue(requestId, out CancellationTokenSource cancel))
                        {
                            canceled = cancel.Token.IsCancellationRequested;
                        }
                    }

                    // Cancellation is judged from the token, not from the task state: a worker
                    // that sees the token and returns normally still ends as Canceled, and its
                    // return value is kept. Example: Cancel is called, the worker stops and
                    // returns a partial list, the record becomes Canceled, and EndRun<T> returns
                    // that partial list.
                    if (canceled)
                    {
                        AsyncRequestProgress r = new AsyncRequestProgress(AsyncRequestStatus.Canceled, 0, 0, "Task was cancelled");
                        requestRecord = new AsyncRequest(r, result, _dateTime);
                        CachePutResult(requestId, requestRecord);
                    }
                    else
                    {
                        AsyncRequestProgress r = new AsyncRequestProgress(AsyncRequestStatus.Done, 0, 0, "Task completed");
                        requestRecord = new AsyncRequest(r, result, _dateTime);
                        CachePutResult(requestId, requestRecord);
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Worker thread failed");
                    AsyncRequestProgress r = new AsyncRequestProgress(AsyncRequestStatus.Error, 0, 0, ex.Message);
                    // Stored through CachePutInProgressRequest, so it cannot overwrite a finished
                    // record. The Error record carries no result, so EndRun throws for it, and
                    // Clean keeps it for about an hour.
                    CachePutInProgressRequest(requestId, r);
                }
            });

            task.Start();
        }

        /// <summary>
        /// Follows the same flow as StartTask for work without a return value; the final Done or
        /// Canceled record stores null as its result.
        /// </summary>
        private void StartAction(Guid requestId, Task task)
        {
            var progress = new AsyncRequestProgress(AsyncRequestStatus.InProgress, 0, 0, "Waiting for worker thread to start...");
            var requestRecord = new AsyncRequest(progress, _dateTime);
            CachePutResult(requestId, requestRecord);

            var awaiter = task.GetAwaiter();
            awaiter.OnCompleted(() =>
            {
                try
                {
                    awaiter.GetResult();
                    bool canceled = false;

                    using (TimedLock.Lock(_syncLock))
                    {
                        if (_cancelFromId.TryGetValue(requestId, out CancellationTokenSource cancel))
                        {
                            canceled = cancel.Token.IsCancellationRequested;
                        }
                    }

                    if (canceled)
                    {
                        AsyncRequestProgress r = new AsyncRequestProgress(AsyncRequestStatus.Canceled, 0, 0, "Task was cancelled");
                        requestRecord = new AsyncRequest(r, null, _dateTime);
                        CachePutResult(requestId, requestRecord);
                    }
                    else
                    {
                        AsyncRequestProgress r = new AsyncRequestProgress(AsyncRequestStatus.Done, 0, 0, "Task completed");
                        requestRecord = new AsyncRequest(r, null, _dateTime);
                        CachePutResult(requestId, requestRecord);
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Worker thread failed");
                    AsyncRequestProgress r = new AsyncRequestProgress(AsyncRequestStatus.Error, 0, 0, ex.Message);
                    CachePutInProgressRequest(requestId, r);
                }
            });

            task.Start();
        }

        /// <summary>
        /// Returns the id as Item1, the reporter as Item2 and the token as Item3. The cancellation
        /// source is registered here, but the status record is stored only later, by StartTask or
        /// StartAction.
        /// </summary>
        private Tuple<Guid, IProgress<AsyncRequestProgress>, CancellationToken> GetProgressCancellation()
        {
            CancellationTokenSource cancel = new CancellationTokenSource();
            var cancelToken = cancel.Token;

            // The id is captured by the ProgressChanged handler below. Progress<T> posts each
            // report to the synchronization context captured at its construction, or to the thread
            // pool if there is none. The handler can therefore run after the worker has moved on,
            // even after completion. The finished-record check in CachePutInProgressRequest stops
            // such late reports from replacing the final result.
            var requestId = _guid.NewGuid();

            // the worker thread calls Report to update the user with progress info while the request is processed
            var progressReport = new Progress<AsyncRequestProgress>();

            // this is the method that is called by clients to get request processing (i.e. workflow) progress
            progressReport.ProgressChanged += (object sender, AsyncRequestProgress request) =>
            {
                // build a copy
                CachePutInProgressRequest(requestId, request);
            };

            // Registered before the task exists, so Cancel can find the source as soon as BeginRun
            // returns.
            using (TimedLock.Lock(_syncLock))
            {
                _cancelFromId[requestId] = cancel;
            }

            return new Tuple<Guid, IProgress<AsyncRequestProgress>, CancellationToken>(requestId, progressReport, cancelToken);
        }

        /// <summary>
        /// Runs the sweep loop on the background thread: it calls Clean, then sleeps 60 * 1000
        /// units through IThread. A thread abort is reset and ends the loop, which is how Stop ends
        /// it. Any other exception is logged, and the loop waits the same interval before retrying,
        /// so one failed sweep does not stop later ones.
        /// </summary>
        private void Cleanup()
        {
            while (true)
            {
                try
                {
                    Clean();
                    _thread.Sleep(60 * 1000);
                }
                catch (ThreadAbortException ta)
                {
                    _logger.LogDebug(ta, "ThreadAbortException caught in run loop");
                    _thread.ResetAbort();
                    break;
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Exception");
                    _thread.Sleep(60 * 1000);
                }
            }
        }

        /// <summary>
        /// Holds the lock for the whole sweep, so every other call on the dictionaries waits while
        /// it runs. InProgress records are never removed here.
        /// </summary>
        public virtual void Clean()
        {
            using (TimedLock.Lock(_syncLock))
            {
                // remove old requests
                var utcNow = _dateTime.UtcNow;
                // The keys are copied first because removing entries while enumerating the
                // dictionary's own Keys collection would throw.
                var allKeys = _requestFromId.Keys.ToList();
                _logger.LogInformation("cache has {numObjects} entries", allKeys.Count);
                foreach (var reqId in allKeys)
                {
                    var request = _requestFromId[reqId];
                    if ((request.Progress.Status == AsyncRequestStatus.Error)
                        || (request.Progress.Status == AsyncRequestStatus.Canceling))
                    {
                        // Error and Canceling entries are kept for an hour after their last
                        // activity. Done and Canceled entries are dropped after one minute, and a
                        // running job's entry stays until the job ends. For example, a job done at
                        // 10:00:00 and swept at 10:01:30 is gone, and a later EndRun for it throws
                        // "request not found".
                        if ((utcNow - request.LastActivity).TotalHours > 1)
                        {
                            // The comparison is strict, so an entry exactly 60 minutes old
                            // survives until the next sweep. The cancellation source is removed
                            // with the record, after which Cancel for this id does nothing.
                            _requestFromId.Remove(reqId);
                            _cancelFromId.Remove(reqId);
                        }
                    }
                    else if ((request.Progress.Status == AsyncRequestStatus.Done || request.Progress.Status == AsyncRequestStatus.Canceled)
                        && (utcNow - request.LastActivity).TotalMinutes > 1)
                    {
                        // Once this runs, GetProgress and EndRun for the id throw "request not
                        // found", so callers must collect a result within about a minute of
                        // completion.
                        _requestFromId.Remove(reqId);
                        _cancelFromId.Remove(reqId);
                    }
                }
            }
        }
    }
}
