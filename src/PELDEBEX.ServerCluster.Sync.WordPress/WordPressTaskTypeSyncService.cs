/*
 * Binds the generic SyncService to task types keyed by long. It pairs the JalneLix TaskType with
 * WordPressTaskType through the injected services, and all behavior is inherited.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskTypeSyncService : SyncService<long, TaskType, WordPressTaskType>, IWordPressTaskTypeSyncService
    {
        public WordPressTaskTypeSyncService(IWordPressSyncTaskTypeConvertService syncEntityConvertService, IWordPressSyncJalneLixTaskTypeService jalneLixEntityService, IWordPressTaskTypeService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
