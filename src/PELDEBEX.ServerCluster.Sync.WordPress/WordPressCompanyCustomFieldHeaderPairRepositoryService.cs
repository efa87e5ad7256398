/*
 * Repository for company custom field header pairs, with all of its logic inherited from
 * WordPressEntityHeaderPairRepositoryService.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Sync.WordPress.Interface;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyCustomFieldHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressCompanyCustomFieldHeaderPair>, IWordPressCompanyCustomFieldHeaderPairRepositoryService
    {
        /// <summary>
        /// The injected DAO is only forwarded to the base constructor; this class keeps no state of
        /// its own.
        /// </summary>
        public WordPressCompanyCustomFieldHeaderPairRepositoryService(IWordPressCompanyCustomFieldHeaderPairDao wordPressCompanyCustomFieldHeaderPairDao) : base(wordPressCompanyCustomFieldHeaderPairDao)
        {
        }
    }
}
