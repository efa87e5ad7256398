/*
 * Specializes SyncService for ContactLong and WordPressContact. It hands the contact converter,
 * the local contact service, the WordPress contact service and the header service to the base
 * class, and all behavior comes from that base class.
 */
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactSyncService : SyncService<long, ContactLong, WordPressContact>, IWordPressContactSyncService
    {
        public WordPressContactSyncService(IWordPressContactConvertService syncEntityConvertService, IWordPressSyncJalneLixContactService jalneLixEntityService, IWordPressContactService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
