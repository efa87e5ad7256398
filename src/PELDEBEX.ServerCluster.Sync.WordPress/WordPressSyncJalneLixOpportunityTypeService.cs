/*
 * Binds the generic local entity service to OpportunityType by passing the injected
 * IOpportunityTypeService to its base constructor.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityTypeService : WordPressSyncJalneLixEntityService<OpportunityType>, IWordPressSyncJalneLixOpportunityTypeService
    {
        public WordPressSyncJalneLixOpportunityTypeService(IOpportunityTypeService opportunityTypeService) : base(opportunityTypeService)
        {
        }
    }
}
