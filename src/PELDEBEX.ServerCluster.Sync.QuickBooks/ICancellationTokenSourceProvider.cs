/*
 * Supplies a CancellationTokenSource, so callers can both hand out its token and trigger
 * cancellation.
 */
using System.Threading;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface ICancellationTokenSourceProvider
    {
        CancellationTokenSource GetCancellationTokenSourceTokenSource();
    }
}
