/*
 * Declares the data access class for WordPressTaskTypeHeaderPair records by inheriting ObjectDao,
 * with no members of its own.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress {

    #region WordPressTaskTypeHeaderPairDao

    public class WordPressTaskTypeHeaderPairDao : ObjectDao<WordPressTaskTypeHeaderPair>, IWordPressTaskTypeHeaderPairDao
    {
    }

    #endregion //WordPressTaskTypeHeaderPairDao
}
