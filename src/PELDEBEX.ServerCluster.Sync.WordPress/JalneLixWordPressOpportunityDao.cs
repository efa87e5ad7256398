/*
 * Data access for these opportunity records; ObjectDao supplies every member.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressOpportunityDao : ObjectDao<JalneLixWordPressOpportunity>, IJalneLixWordPressOpportunityDao
    {
    }
}
