/*
 * Data access for opportunity assignee history, taken wholly from the history DAO base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityAssigneeHistoryDao: ObjectHistoryDao<OpportunityAssigneeHistory>, IOpportunityAssigneeHistoryDao
    {
    }
}
