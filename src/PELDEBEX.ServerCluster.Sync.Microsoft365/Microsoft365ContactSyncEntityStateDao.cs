/*
 * Gives access to stored Microsoft 365 contact sync states, with all behaviour inherited from the
 * generic ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncEntityStateDao :
        ObjectDao<Microsoft365ContactSyncEntityState>,
        IMicrosoft365ContactSyncEntityStateDao
    {
    }
}
