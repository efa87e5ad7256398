/*
 * Sets up the generic SyncService, with long as its first type argument, for calendar-to-project
 * links between JalneLix ItemRelation objects and WordPressCalendarToProject records. The base
 * class receives the convert service, both entity services and the WordPress sync header service,
 * and does all the work.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCalendarToProjectSyncService : SyncService<long, ItemRelation, WordPressCalendarToProject>, IWordPressCalendarToProjectSyncService
    {
        public WordPressCalendarToProjectSyncService(IWordPressCalendarToProjectConvertService syncEntityConvertService,
            IWordPressSyncJalneLixCalendarToProjectService jalneLixEntityService,
            IWordPressCalendarToProjectService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) :
            base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
