/*
 * Repository for WordPress company header pairs; all behavior comes from the generic base class,
 * which receives the company header pair DAO.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyHeaderPairRepositoryService
        :WordPressEntityHeaderPairRepositoryService<WordPressCompanyHeaderPair>, IWordPressCompanyHeaderPairRepositoryService
    {
        public WordPressCompanyHeaderPairRepositoryService(IWordPressCompanyHeaderPairDao wordPressCompanyHeaderPairDao)
        :base(wordPressCompanyHeaderPairDao)
        {
        }
    }
}
