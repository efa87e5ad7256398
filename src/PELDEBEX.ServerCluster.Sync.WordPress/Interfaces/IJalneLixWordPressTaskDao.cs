using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Object.Stereotype;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressTaskDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressTaskDao : IObjectDao<JalneLixWordPressTask>
    {
    }
}
