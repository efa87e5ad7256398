using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressProjectTypeDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressProjectTypeDao : IObjectDao<JalneLixWordPressProjectType>
    {
    }
}
