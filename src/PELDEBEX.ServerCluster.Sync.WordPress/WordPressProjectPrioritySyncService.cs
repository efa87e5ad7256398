/*
 * Wires project priority syncing together by giving the generic SyncService the priority convert
 * service, the JalneLix-side priority service, the WordPress priority service and the shared
 * header service, with long as its first type argument.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectPrioritySyncService : SyncService<long, Entity.ProjectProperty, WordPressProjectPriority>,IWordPressProjectPrioritySyncService
    {
        public WordPressProjectPrioritySyncService(
            IWordPressProjectPriorityConvertService syncEntityConvertService,
            IWordPressSyncJalneLixProjectPriorityService jalneLixEntityService,
            IWordPressProjectPriorityService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) : base(
            syncEntityConvertService,
            jalneLixEntityService,
            externalEntityService,
            wordPressSyncHeaderService)
        {
        }
    }
}
