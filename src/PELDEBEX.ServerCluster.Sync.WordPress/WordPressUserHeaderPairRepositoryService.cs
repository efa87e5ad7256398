/*
 * Repository service for WordPress user header pairs; all behaviour comes from the generic base
 * class, which is given the user-pair DAO.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressUserHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressUserHeaderPair>, IWordPressUserHeaderPairRepositoryService
    {
        #region Constructor

        public WordPressUserHeaderPairRepositoryService(IWordPressUserHeaderPairDao wordPressUserHeaderPairDao) : base(wordPressUserHeaderPairDao)
        {
        }

        #endregion Constructor
    }
}
