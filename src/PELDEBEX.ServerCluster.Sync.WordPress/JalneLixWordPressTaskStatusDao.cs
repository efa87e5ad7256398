/*
 * Data access for JalneLixWordPressTaskStatus objects, entirely inherited from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressTaskStatusDao : ObjectDao<JalneLixWordPressTaskStatus>, IJalneLixWordPressTaskStatusDao
    {

    }
}
