using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Data access for JalneLixWordPressTaskToContact records, with all behaviour inherited from
    /// ObjectDao.
    /// </summary>
    public class JalneLixWordPressTaskToContactDao : ObjectDao<JalneLixWordPressTaskToContact>,
        IJalneLixWordPressTaskToContactDao
    {
    }
}
