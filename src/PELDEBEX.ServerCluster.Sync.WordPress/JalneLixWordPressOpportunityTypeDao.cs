using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Data access for JalneLix's copy of WordPress opportunity types. All behaviour comes from
    /// ObjectDao.
    /// </summary>
    public class JalneLixWordPressOpportunityTypeDao : ObjectDao<JalneLixWordPressOpportunityType>, IJalneLixWordPressOpportunityTypeDao
    {
    }
}
