/*
 * Declares the data access class for WordPressTaskToProjectHeaderPair records by inheriting
 * ObjectDao, with no members of its own.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress {

    #region WordPressTaskToProjectHeaderPairDao

    public class WordPressTaskToProjectHeaderPairDao : ObjectDao<WordPressTaskToProjectHeaderPair>, IWordPressTaskToProjectHeaderPairDao
    {
    }

    #endregion //WordPressTaskToProjectHeaderPairDao
}
