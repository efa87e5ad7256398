/*
 * JalneLix-side counterpart of the external header contract: loads an account's headers keyed by
 * id from original and updating header info. For each header it gives its id, its distinction
 * strings, or a header marked as deleted.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// TSyncHeaderInfo is contravariant because it only appears as a method parameter.
    /// </summary>
    public interface ISyncJalneLixHeaderService<TJalneLixId, TJalneLixHeader, in TSyncHeaderInfo>
    {
        // loads full headers or probably only Id, Distinctions
        Task<IDictionary<TJalneLixId, TJalneLixHeader>> LoadAllJalneLixHeaders(AccountBase account, TSyncHeaderInfo originalBaseSyncHeaderInfo,
            TSyncHeaderInfo updatingBaseSyncHeaderInfo);

        TJalneLixHeader MarkAsDeleted(TJalneLixHeader jalneLixHeader);

        TJalneLixId GetJalneLixId(TJalneLixHeader jalneLixHeader);

        IList<string> GetDistinctions(TJalneLixHeader currentJalneLixHeader);
    }
}
