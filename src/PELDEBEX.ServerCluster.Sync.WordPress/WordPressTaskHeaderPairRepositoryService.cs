namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Repository service for WordPressTaskHeaderPair
    /// Define specific database operations for the WordPressTaskHeaderPair class
    /// </summary>
    public class WordPressTaskHeaderPairRepositoryService : WordPressEntityHeaderPairRepositoryService<WordPressTaskHeaderPair>, IWordPressTaskHeaderPairRepositoryService
    {
        /// <summary>
        /// All pairing storage is handled by the generic base; this type only binds it to the task
        /// pair dao.
        /// </summary>
        public WordPressTaskHeaderPairRepositoryService(IWordPressTaskHeaderPairDao wordPressTaskHeaderPairDao) : base(wordPressTaskHeaderPairDao)
        {
        }
    }
}
