/*
 * Ticket category variant of ObjectMessageService. It hands the permission service to the base
 * class and only fixes the MessageType value that the base class reads through the protected
 * override.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{

    /// <summary>
    /// 工单分类 <see cref="TicketCategory"/> 消息代理
    /// </summary>
    public class TicketCategoryMessageService : ObjectMessageService
    {
        /// <summary>
        /// 初始化一个<see cref="TicketCategoryMessageService" />类型的实例
        /// </summary>
        /// <param name="permissionService"></param>
        public TicketCategoryMessageService(IPermissionService permissionService) : base(permissionService)
        {
        }

        protected override MessageType MessageType => MessageType.TaskCategory;
    }
}
