/*
 * Data access object for JalneLix WordPress opportunity-to-contact link records, with all
 * behaviour inherited from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressOpportunityToContactDao : ObjectDao<JalneLixWordPressOpportunityToContact>, IJalneLixWordPressOpportunityToContactDao
    {
    }
}
