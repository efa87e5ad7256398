/*
 * Wires the generic SyncService for opportunities, pairing local Opportunity entities with
 * WordPressOpportunity entities under long keys; conversion, local access, WordPress access and
 * header lookup all come from the injected services passed to the base.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunitySyncService : SyncService<long, Opportunity, WordPressOpportunity>,
        IWordPressOpportunitySyncService
    {
        #region Constructors

        public WordPressOpportunitySyncService(IWordPressSyncOpportunityConvertService syncEntityConvertService,
            IWordPressSyncJalneLixOpportunityService jalneLixEntityService,
            IWordPressOpportunityService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
        #endregion
    }
}
