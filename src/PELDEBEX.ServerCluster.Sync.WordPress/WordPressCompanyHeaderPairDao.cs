/*
 * Data access for WordPress company header pair records, inherited entirely from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyHeaderPairDao: ObjectDao<WordPressCompanyHeaderPair>, IWordPressCompanyHeaderPairDao
    {
        
    }
}
