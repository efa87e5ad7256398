using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Core
{
    /// <summary>
    /// Empty body: all data access comes from ObjectDao for JalneLixPersistedGrant.
    /// </summary>
    public class JalneLixPersistedGrantDao : ObjectDao<JalneLixPersistedGrant>, IJalneLixPersistedGrantDao
    {
    }
}
