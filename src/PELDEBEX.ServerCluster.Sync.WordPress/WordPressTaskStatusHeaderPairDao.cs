/*
 * Data access for WordPressTaskStatusHeaderPair records, relying entirely on the generic ObjectDao
 * base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskStatusHeaderPairDao : ObjectDao<WordPressTaskStatusHeaderPair>, IWordPressTaskStatusHeaderPairDao
    {
        public WordPressTaskStatusHeaderPairDao()
        {
        }
    }
}
