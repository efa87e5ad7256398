/*
 * Single-method contract that runs a sync for one account with progress reporting and a
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface ISyncService
    {
        Task Sync(AccountBase account, IExtendProgress<AsyncRequestProgress> progress, CancellationToken token);
    }
}
