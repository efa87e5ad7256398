/*
 * Single operation that updates a user's configuration and returns it.
 */
namespace PELDEBEX.ServerCluster.Permission
{
    public interface ISystemUserConfigService
    {
        SystemUserConfig Update(SystemUserConfig systemUserConfig);
    }
}
