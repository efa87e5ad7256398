/*
 * Data access for stored JalneLixWordPressProjectToCategory objects; all behaviour comes from
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressProjectToCategoryDao : ObjectDao<JalneLixWordPressProjectToCategory>, IJalneLixWordPressProjectToCategoryDao
    {
    }
}
