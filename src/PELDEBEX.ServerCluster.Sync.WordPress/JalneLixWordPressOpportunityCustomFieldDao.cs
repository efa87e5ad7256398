using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <inheritdoc cref="IJalneLixWordPressOpportunityCustomFieldDao"/>
    public class JalneLixWordPressOpportunityCustomFieldDao : ObjectDao<JalneLixWordPressOpportunityCustomField>, IJalneLixWordPressOpportunityCustomFieldDao
    {
        //All done via the DAO
    }
}
