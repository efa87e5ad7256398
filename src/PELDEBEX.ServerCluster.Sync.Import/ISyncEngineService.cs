/*
 * Top-level sync engine contract: Init takes the account and original sync info, AnalyzeAndSync
 * returns a bool, and GetSyncedInfo produces a sync info given an error flag.
 */
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface ISyncEngineService<TSyncInfo>
    {
        /// <summary>
        /// Progress and token are optional here; the defaults are null and a token that never
        /// cancels. AnalyzeAndSync, by contrast, requires progress.
        /// </summary>
        Task Init(AccountBase account, TSyncInfo originalSyncInfo, IExtendProgress<AsyncRequestProgress> progress = null, CancellationToken token = default);

        Task<bool> AnalyzeAndSync(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token = default);

        Task<TSyncInfo> GetSyncedInfo(bool hasError);
    }
}
