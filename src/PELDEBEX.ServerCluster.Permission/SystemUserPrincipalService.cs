/*
 * Serves system user principals. All behavior is inherited from the generic object service over
 * this DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public class SystemUserPrincipalService : ObjectService<SystemUserPrincipal>, ISystemUserPrincipalService
    {
        public SystemUserPrincipalService(ISystemUserPrincipalDao systemUserPrincipalDao)
             : base(systemUserPrincipalDao)
        {
        }
    }
}
