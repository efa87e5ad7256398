/*
 * Passes the product header-pair DAO to the generic header-pair repository service, which fixes
 * its entity type to WordPressProductHeaderPair and adds no behaviour.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProductHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressProductHeaderPair>, IWordPressProductHeaderPairRepositoryService
    {
        public WordPressProductHeaderPairRepositoryService(IWordPressProductHeaderPairDao wordPressProductHeaderPairDao) 
            : base(wordPressProductHeaderPairDao)
        {
        }
    }
}
