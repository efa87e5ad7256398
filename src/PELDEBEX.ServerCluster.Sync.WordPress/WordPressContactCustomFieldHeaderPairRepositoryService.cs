/*
 * Repository for WordPress contact custom field header pairs; all of its operations come from the
 * shared WordPress entity header pair base, which receives the pair DAO through the constructor.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// A repository service that handles WordPressContact Custom Field Header Pair db operations.
    /// </summary>
    public class WordPressContactCustomFieldHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressContactCustomFieldHeaderPair>, IWordPressContactCustomFieldHeaderPairRepositoryService
    {
        /// <summary>
        /// The injected DAO goes straight to the base class, which does the storage work.
        /// </summary>
        public WordPressContactCustomFieldHeaderPairRepositoryService(IWordPressContactCustomFieldHeaderPairDao wordPressContactCustomFieldHeaderPairDao) : base(wordPressContactCustomFieldHeaderPairDao)
        {
        }
    }
}
