/*
 * Data-access object for WordPressCompanyCustomFieldHeaderPair records; its empty body inherits
 * every operation from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.WordPress.Interface;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyCustomFieldHeaderPairDao : ObjectDao<WordPressCompanyCustomFieldHeaderPair>, IWordPressCompanyCustomFieldHeaderPairDao
    {

    }
}
