namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// Service to enable data access operations for jalneLix WordPressProjectPriority.
    /// </summary>
    public class JalneLixWordPressProjectPriorityDao : ObjectDao<JalneLixWordPressProjectPriority>, IJalneLixWordPressProjectPriorityDao
    {
    }
}
