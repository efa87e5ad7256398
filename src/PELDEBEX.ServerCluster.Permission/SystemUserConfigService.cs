/*
 * Serves system user configs through the generic object service, built over an untyped object DAO.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public class SystemUserConfigService : ObjectService<SystemUserConfig>, ISystemUserConfigService
    {
        public SystemUserConfigService(IObjectDao systemUserConfigDao)
            : base(systemUserConfigDao)
        {
        }
    }
}
