/*
 * Data access for contact header pairs, taking all its behaviour from the generic ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactHeaderPairDao : ObjectDao<WordPressContactHeaderPair>, IWordPressContactHeaderPairDao
    {
    }
}
