/*
 * Serves the history records of system user configs. All behavior comes from the generic history
 * service base, given this DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public class SystemUserConfigHistoryService : ObjectHistoryService<SystemUserConfigHistory>, ISystemUserConfigHistoryService
    {
        public SystemUserConfigHistoryService(ISystemUserConfigHistoryDao systemUserConfigHistoryDao)
            : base(systemUserConfigHistoryDao)
        {
        }
    }
}
