/*
 * Data access for JalneLixWordPressContact records, all behaviour inherited from ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressContactDao :
        ObjectDao<JalneLixWordPressContact>,
        IJalneLixWordPressContactDao
    { }
}
