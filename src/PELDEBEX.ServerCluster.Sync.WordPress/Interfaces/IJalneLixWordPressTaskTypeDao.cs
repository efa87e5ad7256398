using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressTaskTypeDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressTaskTypeDao : IObjectDao<JalneLixWordPressTaskType>
    {
    }
}
