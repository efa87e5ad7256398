/*
 * Repository service for contact header pairs; it only passes the injected DAO to the generic
 * WordPress header pair repository base, which does the work.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressContactHeaderPair>, IWordPressContactHeaderPairRepositoryService
    {
        public WordPressContactHeaderPairRepositoryService(IWordPressContactHeaderPairDao wordPressContactHeaderPairDao) : base(wordPressContactHeaderPairDao)
        {
        }
    }
}
