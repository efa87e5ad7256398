/*
 * Data access object for opportunity header pairs; all of its behaviour is inherited from
 * ObjectDao and is exposed through IWordPressOpportunityHeaderPairDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityHeaderPairDao : ObjectDao<WordPressOpportunityHeaderPair>, IWordPressOpportunityHeaderPairDao
    {
        #region Constructors

        public WordPressOpportunityHeaderPairDao()
        {
        }
        #endregion
    }
}
