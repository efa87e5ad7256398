using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Dao for WordPressTaskHeaderPair
    /// Define specific database operations for the WordPressTaskHeaderPair class
    /// </summary>
    public class WordPressTaskHeaderPairDao : ObjectDao<WordPressTaskHeaderPair>, IWordPressTaskHeaderPairDao
    {
        /// <summary>
        /// Adds no operations of its own; all persistence comes from ObjectDao for
        /// WordPressTaskHeaderPair.
        /// </summary>
        public WordPressTaskHeaderPairDao()
        {
        }
    }
}
