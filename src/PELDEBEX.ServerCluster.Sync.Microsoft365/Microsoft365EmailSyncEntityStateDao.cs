/*
 * Provides storage access for Microsoft365EmailSyncEntityState and adds no members beyond
 * ObjectDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365EmailSyncEntityStateDao : ObjectDao<Microsoft365EmailSyncEntityState>,
        IMicrosoft365EmailSyncEntityStateDao
    {
    }
}
