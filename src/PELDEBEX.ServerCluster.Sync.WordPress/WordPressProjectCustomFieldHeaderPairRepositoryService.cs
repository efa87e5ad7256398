/*
 * Repository service for project custom-field header pairs; it fixes the pair type for the generic
 * base and passes the injected pair DAO to its constructor, which does the work.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectCustomFieldHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressProjectCustomFieldHeaderPair>, IWordPressProjectCustomFieldHeaderPairRepositoryService
    {
        #region Constructors

        public WordPressProjectCustomFieldHeaderPairRepositoryService(IWordPressProjectCustomFieldHeaderPairDao wordPressProjectCustomFieldHeaderPairDao)
            : base(wordPressProjectCustomFieldHeaderPairDao)
        {
        }
        #endregion
    }
}
