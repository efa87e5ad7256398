/*
 * Declares the data access class for JalneLixWordPressTaskType by inheriting ObjectDao and adding
 * no members of its own.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress {
    #region JalneLixWordPressTaskTypeDao

    public class JalneLixWordPressTaskTypeDao : ObjectDao<JalneLixWordPressTaskType>, IJalneLixWordPressTaskTypeDao
    {
    }

    #endregion //JalneLixWordPressTaskTypeDao
}
