/*
 * Provides transactional data access for WordPress project-to-category header pair rows, and
 * inherits all of its operations from ObjectDao.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

[Transactional]
public class WordPressProjectToCategoryHeaderPairDao : ObjectDao<WordPressProjectToCategoryHeaderPair>, IWordPressProjectToCategoryHeaderPairDao
{
}
