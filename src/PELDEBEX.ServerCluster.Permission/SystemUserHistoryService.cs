/*
 * Serves system user history records. The generic history service base does all the work with this
 * DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public class SystemUserHistoryService : ObjectHistoryService<SystemUserHistory>, ISystemUserHistoryService
    {
        public SystemUserHistoryService(ISystemUserHistoryDao systemUserHistoryDao)
            : base(systemUserHistoryDao)
        {
        }
    }
}
