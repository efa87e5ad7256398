using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Data access for JalneLixWordPressTaskToProject records, with all behaviour inherited from
    /// ObjectDao.
    /// </summary>
    public class JalneLixWordPressTaskToProjectDao : ObjectDao<JalneLixWordPressTaskToProject>,
        IJalneLixWordPressTaskToProjectDao
    {
    }
}
