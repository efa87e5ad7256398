/*
 * Data-access class for Microsoft365CalendarSyncEntityState that takes all its behaviour from
 * ObjectDao and exposes it as IMicrosoft365CalendarSyncEntityStateDao.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365CalendarSyncEntityStateDao : ObjectDao<Microsoft365CalendarSyncEntityState>, IMicrosoft365CalendarSyncEntityStateDao
    {
        #region Constructors...

        public Microsoft365CalendarSyncEntityStateDao()
            : base()
        {
        }

        #endregion
    }
}
