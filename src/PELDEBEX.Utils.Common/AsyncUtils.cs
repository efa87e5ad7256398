/*
 * Blocks the calling thread while polling an IAsyncDB every 100 ms for a request's progress, and
 * passes each polled status to an optional IProgress reporter. Polling stops when the status is
 * Done, Canceled or Error, or when the token is cancelled, in which case the request is cancelled
 * in the store. The generic overload hands a finished request to the caller's endRequest delegate
 * and returns its value, while the void overload calls the store's EndRequest itself.
 */
using System;
using System.Threading;

namespace PELDEBEX.Utils.Common
{
    public class AsyncUtils : IAsyncUtils
    {
        private readonly IAsyncDB _asyncDB;

        public AsyncUtils(IAsyncDB asyncDB)
        {
            _asyncDB = asyncDB;
        }

        /// <summary>
        /// Cancellation is checked only at the start of each pass, so it takes effect within about
        /// one sleep plus one GetProgress call, and it returns default(TResult) instead of
        /// throwing.
        /// </summary>
        public TResult RunRequest<TResult>(Guid requestId, Func<Guid, TResult> endRequest, IProgress<AsyncRequestProgress> progress, CancellationToken cancellationToken)
        {
            while (true)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    _asyncDB.Cancel(requestId);
                    return default;
                }

                var status = _asyncDB.GetProgress(requestId);
                
                if (progress != null)
                {
                    progress.Report(status);
                }

                // Initializing and Canceling keep the loop polling, and any status other than
                // Done, Canceled or Error also reaches the sleep, so the wait has no time limit.
                if (status.Status != AsyncRequestStatus.Initializing && status.Status != AsyncRequestStatus.Canceling)
                {
                    if (status.Status == AsyncRequestStatus.Done)
                    {
                        return endRequest(requestId);
                    }

                    if (status.Status == AsyncRequestStatus.Canceled)
                    {
                        return default;
                    }
                    
                    if(status.Status == AsyncRequestStatus.Error)
                    {
                        // Error becomes an ApplicationException carrying the stored message, and
                        // the request is neither cancelled nor ended here.
                        throw new ApplicationException(status.Message);
                    }
                }

                Thread.Sleep(100);
            }
        }

        public void RunRequest(Guid requestId, IProgress<AsyncRequestProgress> progress, CancellationToken cancellationToken)
        {
            while(true)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    _asyncDB.Cancel(requestId);
                    return;
                }

                var status = _asyncDB.GetProgress(requestId);

                if (progress != null)
                {
                    progress.Report(status);
                }

                if (status.Status != AsyncRequestStatus.Initializing && status.Status != AsyncRequestStatus.Canceling)
                {
                    if (status.Status == AsyncRequestStatus.Done)
                    {
                        _asyncDB.EndRequest(requestId);
                        return;
                    }

                    if (status.Status == AsyncRequestStatus.Canceled)
                    {
                        return;
                    }

                    if (status.Status == AsyncRequestStatus.Error)
                    {
                        throw new ApplicationException(status.Message);
                    }
                }

                Thread.Sleep(100);
            }
        }
    }
}
