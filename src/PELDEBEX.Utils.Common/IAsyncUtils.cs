/*
 * Waits on a request by id with progress and cancellation; the generic form gets its result from
 * endRequest, given that id.
 */
using System;
using System.Threading;

namespace PELDEBEX.Utils.Common
{
    public interface IAsyncUtils
    {
        TResult RunRequest<TResult>(Guid requestId, Func<Guid, TResult> endRequest, IProgress<AsyncRequestProgress> progress, CancellationToken cancellationToken);

        void RunRequest(Guid requestId, IProgress<AsyncRequestProgress> progress, CancellationToken cancellationToken);
    }
}
