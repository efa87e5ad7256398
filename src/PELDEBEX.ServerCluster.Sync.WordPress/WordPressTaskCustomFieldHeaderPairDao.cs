/*
 * Empty data-access class for WordPress task custom field header pairs, relying entirely on
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;
using String = PELDEBEX.ServerCluster.Library.String;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskCustomFieldHeaderPairDao : ObjectDao<WordPressTaskCustomFieldHeaderPair>, IWordPressTaskCustomFieldHeaderPairDao
    {
    }
}
