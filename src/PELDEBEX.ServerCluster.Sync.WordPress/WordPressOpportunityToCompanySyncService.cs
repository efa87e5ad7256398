/*
 * Plugs the opportunity-to-company converter, JalneLix link service, WordPress link service and
 * header service into the generic SyncService, keyed by long WordPress ids, and adds no logic of
 * its own.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToCompanySyncService : SyncService<long, OpportunityToCompany, WordPressOpportunityToCompany>, IWordPressOpportunityToCompanySyncService
    {
        public WordPressOpportunityToCompanySyncService(
            IWordPressSyncOpportunityToCompanyConvertService syncEntityConvertService, 
            IWordPressSyncJalneLixOpportunityToCompanyService jalneLixEntityService, 
            IWordPressOpportunityToCompanyService externalEntityService, 
            IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
