/*
 * Provides transactional data access for WordPress project type header pair rows, with every
 * operation inherited from ObjectDao.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

[Transactional]
public class WordPressProjectTypeHeaderPairDao : ObjectDao<WordPressProjectTypeHeaderPair>, IWordPressProjectTypeHeaderPairDao
{
}
