/*
 * Data access object for WordPress opportunity-to-contact header pairs, with all behaviour
 * inherited from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToContactHeaderPairDao : ObjectDao<WordPressOpportunityToContactHeaderPair>, IWordPressOpportunityToContactHeaderPairDao
    {
    }
}
