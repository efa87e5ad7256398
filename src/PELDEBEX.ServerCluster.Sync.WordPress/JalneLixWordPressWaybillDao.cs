/*
 * Persists JalneLixWordPressWaybill records using only behaviour inherited from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressWaybillDao : ObjectDao<JalneLixWordPressWaybill>, IJalneLixWordPressWaybillDao
    {
    }
}
