/*
 * Currency form of the WordPress header pair repository with no logic of its own. It only passes
 * the currency header pair DAO to the base class, which supplies all behavior.
 */
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCurrencyHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressCurrencyHeaderPair>, IWordPressCurrencyHeaderPairRepositoryService
    {
        public WordPressCurrencyHeaderPairRepositoryService(IWordPressCurrencyHeaderPairDao wordPressCurrencyHeaderPairDao) : base(wordPressCurrencyHeaderPairDao)
        {
        }
    }
}
