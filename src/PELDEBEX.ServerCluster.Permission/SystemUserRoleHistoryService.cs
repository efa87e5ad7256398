/*
 * Serves SystemUserRole history records. Every operation comes from the generic history service
 * base over this DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public class SystemUserRoleHistoryService : ObjectHistoryService<SystemUserRoleHistory>, ISystemUserRoleHistoryService
    {
        public SystemUserRoleHistoryService(ISystemUserRoleHistoryDao systemUserRoleHistoryDao)
            : base(systemUserRoleHistoryDao)
        {
        }
    }
}
