/*
 * Binds the generic SyncService, keyed by long, to opportunity-to-contact links. All sync
 * behaviour comes from the base class: this type only forwards its four collaborators, which are
 * the convert service, the JalneLix entity service, the WordPress entity service and the shared
 * WordPress header service.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToContactSyncService :
        SyncService<long, OpportunityToContact, WordPressOpportunityToContact>,
        IWordPressOpportunityToContactSyncService
    {
        public WordPressOpportunityToContactSyncService(
            IWordPressSyncOpportunityToContactConvertService syncEntityConvertService,
            IWordPressSyncJalneLixOpportunityToContactService jalneLixEntityService,
            IWordPressOpportunityToContactService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
