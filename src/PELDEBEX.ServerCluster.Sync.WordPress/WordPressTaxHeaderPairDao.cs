using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Dao for WordPressTaxHeaderPair
    /// Define specific database operations for the WordPressTaxHeaderPair class
    /// </summary>
    public class WordPressTaxHeaderPairDao : ObjectDao<WordPressTaxHeaderPair>, IWordPressTaxHeaderPairDao
    {
        /// <summary>
        /// Adds no operations of its own; all persistence comes from ObjectDao for
        /// WordPressTaxHeaderPair.
        /// </summary>
        public WordPressTaxHeaderPairDao()
        {
        }
    }
}
