using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    ///     角色权限历史服务。
    /// </summary>
    public class RolePrivilegeHistoryService : ObjectHistoryService<RolePrivilegeHistory>, IRolePrivilegeHistoryService
    {
        /// <summary>
        ///     创建RolePrivilegeHistoryService的实例。
        /// </summary>
        /// <param name="rolePrivilegeHistoryDao">角色权限历史数据访问对象。</param>
        public RolePrivilegeHistoryService(IRolePrivilegeHistoryDao rolePrivilegeHistoryDao) : base(
            rolePrivilegeHistoryDao)
        {
        }
    }
}
