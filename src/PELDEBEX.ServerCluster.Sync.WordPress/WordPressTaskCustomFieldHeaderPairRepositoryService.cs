/*
 * Repository service for WordPress task custom field header pairs; it only hands its data-access
 * object to the generic base, which supplies all behaviour.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskCustomFieldHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressTaskCustomFieldHeaderPair>, IWordPressTaskCustomFieldHeaderPairRepositoryService
    {
        public WordPressTaskCustomFieldHeaderPairRepositoryService(IWordPressTaskCustomFieldHeaderPairDao wordPressTaskCustomFieldHeaderPairDao) : base(wordPressTaskCustomFieldHeaderPairDao)
        {
        }
    }
}
