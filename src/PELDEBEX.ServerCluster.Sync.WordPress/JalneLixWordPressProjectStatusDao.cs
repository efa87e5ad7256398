/*
 * Data access for stored JalneLixWordPressProjectStatus objects; all behaviour comes from
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressProjectStatusDao : ObjectDao<JalneLixWordPressProjectStatus>, IJalneLixWordPressProjectStatusDao
    {
    }
}
