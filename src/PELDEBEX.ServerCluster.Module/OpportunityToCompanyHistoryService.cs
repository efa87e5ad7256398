/*
 * Serves opportunity-to-company history records through the generic history base over the given
 * DAO, adding no behaviour of its own.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityToCompanyHistoryService : ObjectHistoryService<OpportunityToCompanyHistory>, IOpportunityToCompanyHistoryService
    {

        public OpportunityToCompanyHistoryService(IOpportunityToCompanyHistoryDao opportunityToCompanyHistoryDao) : base(opportunityToCompanyHistoryDao)
        {
        }
    }
}
