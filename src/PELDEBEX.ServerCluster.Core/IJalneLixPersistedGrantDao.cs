/*
 * Declares the data access object for JalneLixPersistedGrant records, built on IObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Core
{
    public interface IJalneLixPersistedGrantDao : IObjectDao<JalneLixPersistedGrant>
    {
    }
}
