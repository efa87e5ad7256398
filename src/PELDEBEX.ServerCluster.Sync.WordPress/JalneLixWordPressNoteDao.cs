/*
 * Data access for JalneLixWordPressNote records; every behaviour comes from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using PELDEBEX.ServerCluster.Module;

    public class JalneLixWordPressNoteDao : ObjectDao<JalneLixWordPressNote>, IJalneLixWordPressNoteDao
    {
    }
}
