using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    ///     角色历史服务。
    /// </summary>
    public class RoleHistoryService : ObjectHistoryService<RoleHistory>, IRoleHistoryService
    {
        /// <summary>
        ///     创建RoleHistoryService的实例。
        /// </summary>
        /// <param name="roleHistoryDao">角色历史数据访问对象。</param>
        public RoleHistoryService(IRoleHistoryDao roleHistoryDao) : base(roleHistoryDao)
        {
        }
    }
}
