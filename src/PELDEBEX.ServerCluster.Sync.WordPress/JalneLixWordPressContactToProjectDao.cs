/*
 * Data access for JalneLixWordPressContactToProject records; every operation is inherited from
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixWordPressContactToProjectDao :
        ObjectDao<JalneLixWordPressContactToProject>,
        IJalneLixWordPressContactToProjectDao
    { }
}
