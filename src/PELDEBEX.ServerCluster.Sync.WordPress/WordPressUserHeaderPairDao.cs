/*
 * Data access for WordPressUserHeaderPair records; all behaviour comes from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressUserHeaderPairDao :
        ObjectDao<WordPressUserHeaderPair>,
        IWordPressUserHeaderPairDao
    {
    }
}
