using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressCategoryDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressCategoryDao : IObjectDao<JalneLixWordPressCategory>
    {
    }
}
