namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using PELDEBEX.ServerCluster.Sync.Impl;

    /// <summary>
    /// Provides bi-directional identifier pairing repository methods for WordPress ProjectPriority and jalneLix ProjectPriority.
    /// </summary>
    public class WordPressProjectPriorityHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressProjectPriorityHeaderPair>, IWordPressProjectPriorityHeaderPairRepositoryService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WordPressProjectPriorityHeaderPairRepositoryService"/> class.
        /// </summary>
        /// <param name="wordPressProjectPriorityHeaderPairDao">The WordPress ProjectPriority and jalneLix ProjectPriority identifier pairing data access service.</param>
        public WordPressProjectPriorityHeaderPairRepositoryService(IWordPressProjectPriorityHeaderPairDao wordPressProjectPriorityHeaderPairDao)
            : base(wordPressProjectPriorityHeaderPairDao)
        {
        }
    }
}
