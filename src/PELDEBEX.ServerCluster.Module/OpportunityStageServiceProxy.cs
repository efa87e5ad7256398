/*
 * Pairs an opportunity stage service with an object message service and passes both to the generic
 * proxy base, which supplies all the behaviour.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityStageServiceProxy : PropertyObjectServiceProxy<OpportunityStage, IOpportunityStageService, IObjectMessageService>, IOpportunityStageService
    {
        public OpportunityStageServiceProxy(IOpportunityStageService opportunityStageService,
            IObjectMessageService objectMessageService) : base(opportunityStageService, objectMessageService)
        {
        }
    }
}
