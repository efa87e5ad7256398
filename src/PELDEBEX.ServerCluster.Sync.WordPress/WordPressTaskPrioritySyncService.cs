/*
 * Binds the generic SyncService for task priorities, with long external keys, to its four
 * collaborators: the priority converter, the JalneLix and WordPress priority services, and the
 * WordPress sync header service. It adds no behaviour of its own.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskPrioritySyncService : SyncService<long, TaskPriority, WordPressTaskPriority>,
        IWordPressTaskPrioritySyncService
    {
        public WordPressTaskPrioritySyncService(
            IWordPressSyncTaskPriorityConvertService syncEntityConvertService,
            IWordPressSyncJalneLixTaskPriorityService jalneLixEntityService,
            IWordPressTaskPriorityService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(
                syncEntityConvertService,
                jalneLixEntityService,
                externalEntityService,
                wordPressSyncHeaderService)
        {
        }
    }
}
