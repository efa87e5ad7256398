/*
 * Data access for opportunity-to-email links, using the object DAO base as is.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityToEmailDao: ObjectDao<OpportunityToEmail>, IOpportunityToEmailDao
    {
    }
}
