using PELDEBEX.ServerCluster.Database.Access;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Access methods for WordPressOpportunityCustomFieldHeaderPair
    /// </summary>
    [NhAccess]
    public class WordPressOpportunityCustomFieldHeaderPairDao : ObjectDao<WordPressOpportunityCustomFieldHeaderPair>, IWordPressOpportunityCustomFieldHeaderPairDao
    {
    }
}
