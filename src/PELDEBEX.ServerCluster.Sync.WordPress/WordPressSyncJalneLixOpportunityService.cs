/*
 * Local-side opportunity access for WordPress sync; all behaviour is inherited from the generic
 * base, which receives the injected opportunity service.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityService : WordPressSyncJalneLixEntityService<Opportunity>, IWordPressSyncJalneLixOpportunityService
    {
        #region Constructors

        public WordPressSyncJalneLixOpportunityService(IOpportunityService opportunityService) : base(opportunityService)
        {
        }
        #endregion
    }
}
