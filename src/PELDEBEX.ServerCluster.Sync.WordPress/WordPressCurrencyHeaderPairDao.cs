/*
 * Stores WordPressCurrencyHeaderPair records through ObjectDao and adds no members of its own.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCurrencyHeaderPairDao : ObjectDao<WordPressCurrencyHeaderPair>, IWordPressCurrencyHeaderPairDao
    {
    }
}
