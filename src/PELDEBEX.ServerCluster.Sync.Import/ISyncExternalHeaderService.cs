/*
 * Loads an account's external headers keyed by external id from original and updating sync header
 * info. For each header it reads the id and the distinction strings, or returns a header marked as
 * deleted.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// TExternalSyncHeaderInfo is contravariant because it only appears as a method parameter.
    /// </summary>
    public interface ISyncExternalHeaderService<TExternalId, TExternalHeader, in TExternalSyncHeaderInfo>
    {
        // loads full headers or probably only Id, Distinctions
        Task<IDictionary<TExternalId, TExternalHeader>> LoadAllExternalHeaders(AccountBase account, TExternalSyncHeaderInfo originalSyncHeaderInfo,
            TExternalSyncHeaderInfo updatingSyncHeaderInfo);

        IList<string> GetDistinctions(TExternalHeader externalHeader);

        TExternalHeader MarkAsDeleted(TExternalHeader externalHeader);

        TExternalId GetExternalId(TExternalHeader externalHeader);
    }
}
