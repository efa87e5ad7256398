/*
 * Header-level sync stage: Init takes the account and sync info, AnalyzeAndSyncHeader runs with
 * progress and cancellation, and UpdateSyncInfo takes a sync info object.
 */
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface ISyncEngineHeaderService<in TSyncInfo>
    {
        Task Init(AccountBase account, TSyncInfo syncInfo);

        Task AnalyzeAndSyncHeader(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token);

        Task UpdateSyncInfo(TSyncInfo syncInfo);
    }
}
