/*
 * Assembles the generic SyncService for opportunity stages, keyed by long WordPress IDs. It is
 * built from the stage converter, the CRM-side stage service, the WordPress stage service and the
 * shared WordPress header service, and all sync logic lives in the base.
 */
#pragma warning disable CS0612

using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityStageSyncService : SyncService<long, global::PELDEBEX.ServerCluster.Module.OpportunityStage, WordPressOpportunityStage>,
        IWordPressOpportunityStageSyncService
    {
        public WordPressOpportunityStageSyncService(IWordPressSyncOpportunityStageConvertService syncEntityConvertService, IWordPressSyncJalneLixOpportunityStageService jalneLixEntityService, IWordPressOpportunityStageService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
