/*
 * Gives contact-to-category header pairs the shared WordPress header-pair repository logic, backed
 * by their own DAO.
 */
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCategoryHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressContactToCategoryHeaderPair>, IWordPressContactToCategoryHeaderPairRepositoryService
    {
        /// <summary>
        /// The DAO is handed straight to the base class, and this class keeps no state of its own.
        /// </summary>
        public WordPressContactToCategoryHeaderPairRepositoryService(IWordPressContactToCategoryHeaderPairDao wordPressContactToCategoryHeaderPairDao) : base(wordPressContactToCategoryHeaderPairDao)
        {            
        }
    }
}
