/*
 * Sets up the generic SyncService for task-to-contact links, with long WordPress ids on the
 * external side. The constructor passes the convert, JalneLix entity, WordPress entity and header
 * services to the base class unchanged.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskToContactSyncService : SyncService<long, TaskToContact, WordPressTaskToContact>,
        IWordPressTaskToContactSyncService
    {
        public WordPressTaskToContactSyncService(IWordPressSyncTaskToContactConvertService syncEntityConvertService,
            IWordPressSyncJalneLixTaskToContactService jalneLixEntityService,
            IWordPressTaskToContactService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService,
            jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
