/*
 * Serves history records of system user principals, with all behavior inherited from the generic
 * history service base over this DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public class SystemUserPrincipalHistoryService : ObjectHistoryService<SystemUserPrincipalHistory>, ISystemUserPrincipalHistoryService
    {
        public SystemUserPrincipalHistoryService(ISystemUserPrincipalHistoryDao systemUserPrincipalHistoryDao)
            : base(systemUserPrincipalHistoryDao)
        {
        }
    }
}
