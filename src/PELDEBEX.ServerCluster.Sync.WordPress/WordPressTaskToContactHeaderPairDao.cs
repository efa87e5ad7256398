/*
 * Stores and reads WordPressTaskToContactHeaderPair records, taking all behaviour from ObjectDao.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskToContactHeaderPairDao : ObjectDao<WordPressTaskToContactHeaderPair>,
        IWordPressTaskToContactHeaderPairDao
    {
    }
}
