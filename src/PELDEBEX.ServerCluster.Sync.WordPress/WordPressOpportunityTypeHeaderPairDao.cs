/*
 * Data access for stored WordPress and JalneLix opportunity type id pairs, all inherited from
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityTypeHeaderPairDao : 
        ObjectDao<WordPressOpportunityTypeHeaderPair>,
        IWordPressOpportunityTypeHeaderPairDao
    {
    }
}
