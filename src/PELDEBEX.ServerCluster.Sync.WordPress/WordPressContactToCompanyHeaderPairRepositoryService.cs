/*
 * Applies the shared WordPress header-pair repository logic to contact-to-company pairs, backed by
 * their DAO.
 */
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCompanyHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressContactToCompanyHeaderPair>, IWordPressContactToCompanyHeaderPairRepositoryService
    {
        /// <summary>
        /// Only passes the DAO to the base class, and keeps no state of its own.
        /// </summary>
        public WordPressContactToCompanyHeaderPairRepositoryService(IWordPressContactToCompanyHeaderPairDao wordPressContactToCompanyHeaderPairDao) : base(wordPressContactToCompanyHeaderPairDao)
        {            
        }
    }
}
