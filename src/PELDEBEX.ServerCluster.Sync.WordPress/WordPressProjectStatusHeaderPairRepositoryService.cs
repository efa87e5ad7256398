/*
 * Repository for project status header pairs; it adds nothing to the generic header pair
 * repository and only hands it the matching DAO.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectStatusHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressProjectStatusHeaderPair>, IWordPressProjectStatusHeaderPairRepositoryService
    {
        public WordPressProjectStatusHeaderPairRepositoryService(
            IWordPressProjectStatusHeaderPairDao wordPressProjectStatusHeaderPairDao) : base(
            wordPressProjectStatusHeaderPairDao)
        {
        }
    }
}
