/*
 * Wires the generic custom field sync service to task metadata by passing it the task custom field
 * converter, the JalneLix-side entity service, the WordPress-side service and the shared sync
 * header service; the sync logic itself lives in WordPressCustomFieldSyncService.
 */
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskCustomFieldSyncService : WordPressCustomFieldSyncService<TaskMeta>, IWordPressTaskCustomFieldSyncService
    {
        public WordPressTaskCustomFieldSyncService(IWordPressSyncTaskCustomFieldConvertService syncEntityConvertService,
                                                       IWordPressSyncJalneLixTaskCustomFieldService jalneLixEntityService,
                                                       IWordPressTaskCustomFieldService externalEntityService,
                                                       IWordPressSyncHeaderService wordPressSyncHeaderService)
             : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
