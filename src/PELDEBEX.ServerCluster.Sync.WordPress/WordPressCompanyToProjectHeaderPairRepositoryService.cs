/*
 * Repository for company-to-project header pairs; all lookup and storage logic comes from the
 * generic WordPress header-pair base class.
 */
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.SyncImpl;
using PELDEBEX.ServerCluster.Utils;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyToProjectHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressCompanyToProjectHeaderPair>, IWordPressCompanyToProjectHeaderPairRepositoryService
    {
        /// <summary>
        /// The DAO is passed straight to the base class, which keeps it; this class holds no
        /// reference of its own.
        /// </summary>
        public WordPressCompanyToProjectHeaderPairRepositoryService(IWordPressCompanyToProjectHeaderPairDao wordPressCompanyToProjectHeaderPairDao) : base(wordPressCompanyToProjectHeaderPairDao)
        {
            //Intentionally left blank
        }

    }
}
