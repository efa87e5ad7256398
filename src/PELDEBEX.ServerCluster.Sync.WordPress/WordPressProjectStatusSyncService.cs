/*
 * Assembles project status syncing by handing the generic SyncService the status convert service,
 * the JalneLix-side status service, the WordPress status service and the shared header service,
 * with long as its first type argument.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectStatusSyncService : SyncService<long, Entity.ProjectProperty, WordPressProjectStatus>,IWordPressProjectStatusSyncService
    {
        public WordPressProjectStatusSyncService(
            IWordPressProjectStatusConvertService syncEntityConvertService,
            IWordPressSyncJalneLixProjectStatusService jalneLixEntityService,
            IWordPressProjectStatusService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) : base(
            syncEntityConvertService,
            jalneLixEntityService,
            externalEntityService,
            wordPressSyncHeaderService)
        {
        }
    }
}
