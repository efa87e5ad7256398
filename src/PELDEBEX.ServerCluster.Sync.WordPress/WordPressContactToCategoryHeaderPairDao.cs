/*
 * Persists WordPressContactToCategoryHeaderPair records using only what ObjectDao supplies; the
 * class adds nothing.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCategoryHeaderPairDao : ObjectDao<WordPressContactToCategoryHeaderPair>, IWordPressContactToCategoryHeaderPairDao
    {
    }
}
