using PELDEBEX.ServerCluster.Database.Access;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Access methods for JalneLixWordPressOpportunityStage
    /// </summary>
    [NhAccess]
    public class JalneLixWordPressOpportunityStageDao : ObjectDao<JalneLixWordPressOpportunityStage>, IJalneLixWordPressOpportunityStageDao
    {
    }
}
