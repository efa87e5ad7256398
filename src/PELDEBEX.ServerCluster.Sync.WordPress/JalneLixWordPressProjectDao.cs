/*
 * Data access for JalneLixWordPressProject records; all behavior is inherited from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressProjectDao : ObjectDao<JalneLixWordPressProject>, IJalneLixWordPressProjectDao
    {
    }
}
