using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressTaskPriorityDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressTaskPriorityDao : IObjectDao<JalneLixWordPressTaskPriority>
    {
    }
}
