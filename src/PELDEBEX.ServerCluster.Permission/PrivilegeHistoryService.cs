using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    ///     权限历史服务。
    /// </summary>
    public class PrivilegeHistoryService : ObjectHistoryService<PrivilegeHistory>, IPrivilegeHistoryService
    {
        /// <summary>
        ///     创建PrivilegeHistoryService的实例。
        /// </summary>
        /// <param name="privilegeHistoryDao">权限历史数据访问对象。</param>
        public PrivilegeHistoryService(IPrivilegeHistoryDao privilegeHistoryDao) : base(privilegeHistoryDao)
        {
        }
    }
}
