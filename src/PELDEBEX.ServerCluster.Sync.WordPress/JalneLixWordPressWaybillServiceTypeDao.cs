/*
 * Persistence for JalneLixWordPressWaybillServiceType objects, using only what the generic
 * ObjectDao base provides.
 */
using PELDEBEX.ServerCluster.Infrastructure;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressWaybillServiceTypeDao : ObjectDao<JalneLixWordPressWaybillServiceType>, IJalneLixWordPressWaybillServiceTypeDao
    {
    }
}
