/*
 * Opportunity-to-project sync service that only wires the generic SyncService to its converter,
 * JalneLix-side entity service, WordPress entity service and header service; the sync flow itself
 * lives in the base class.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToProjectSyncService :
        SyncService<long, OpportunityToProject, WordPressOpportunityToProject>,
        IWordPressOpportunityToProjectSyncService
    {
        public WordPressOpportunityToProjectSyncService(IWordPressSyncOpportunityToProjectConvertService syncEntityConvertService, IWordPressSyncJalneLixOpportunityToProjectService jalneLixEntityService, IWordPressOpportunityToProjectService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
