/*
 * Data access for WordPressTaskPriorityHeaderPair objects, entirely inherited from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskPriorityHeaderPairDao : ObjectDao<WordPressTaskPriorityHeaderPair>,
        IWordPressTaskPriorityHeaderPairDao
    {
    }
}
