/*
 * Generic contract that joins IObjectService with the entity pairing service and adds sync-header
 * lookups. Headers come back in a dictionary keyed by long, either for a last-sync time or for a
 * given list of ids.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Object;

    public interface IJalneLixWordPressObjectService<TJalneLixWordPressEntity, TWordPressEntity, TWordPressEntitySyncHeader> :
        IObjectService,
        IJalneLixWordPressEntityService<TJalneLixWordPressEntity, TWordPressEntity>
        where TJalneLixWordPressEntity : JalneLixWordPressObject<TWordPressEntity>
        where TWordPressEntity : WordPressEntity
        where TWordPressEntitySyncHeader : SyncHeader<long>
    {
        IDictionary<long, TWordPressEntitySyncHeader> LoadAllHeader(DateTime lastSync);

        IDictionary<long, TWordPressEntitySyncHeader> LoadAllHeader(IList<long> entityIds);
    }
}
