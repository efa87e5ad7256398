/*
 * Data-access class for JalneLixWordPressOpportunityToTask records that adds nothing to its
 * generic ObjectDao base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressOpportunityToTaskDao :
        ObjectDao<JalneLixWordPressOpportunityToTask>,
        IJalneLixWordPressOpportunityToTaskDao
    {
    }
}
