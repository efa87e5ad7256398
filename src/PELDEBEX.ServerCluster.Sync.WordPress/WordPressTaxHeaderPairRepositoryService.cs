namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Repository service for WordPressTaxHeaderPair
    /// Define specific database operations for the WordPressTaxHeaderPair class
    /// </summary>
    public class WordPressTaxHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressTaxHeaderPair>, IWordPressTaxHeaderPairRepositoryService
    {
        /// <summary>
        /// All pairing storage is handled by the generic base; this type only binds it to the tax
        /// pair dao.
        /// </summary>
        public WordPressTaxHeaderPairRepositoryService(IWordPressTaxHeaderPairDao wordPressTaxHeaderPairDao) : base(wordPressTaxHeaderPairDao)
        {
        }
    }
}
