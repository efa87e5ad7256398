/*
 * Per-entity sync step: Init takes the account and sync info, and Sync handles one entity state
 * for a given operation type with progress reporting and a cancellation token; both type
 * parameters are contravariant.
 */
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface ISyncEngineEntityService<in TSyncEntityState, in TSyncInfo>
    {
        Task Init(AccountBase account, TSyncInfo syncInfo);

        Task Sync(SyncOperationType syncOperationType, TSyncEntityState syncEntityState, IExtendProgress<AsyncRequestProgress> progress, CancellationToken cancellationToken);
    }
}
