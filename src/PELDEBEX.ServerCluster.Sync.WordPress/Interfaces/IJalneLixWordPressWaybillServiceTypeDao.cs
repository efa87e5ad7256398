using PELDEBEX.ServerCluster.Infrastructure;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressWaybillServiceTypeDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressWaybillServiceTypeDao : IObjectDao<JalneLixWordPressWaybillServiceType>
    {
    }
}
