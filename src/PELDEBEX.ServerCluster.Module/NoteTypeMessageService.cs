using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Message;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 线索类型消息服务类
    /// </summary>
    public class NoteTypeMessageService
        : ObjectMessageService
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        protected override MessageType MessageType => MessageType.NoteType;

        /// <summary>
        /// 初始化线索类型消息服务类新的实例
        /// </summary>
        /// <param name="permissionService">权限服务接口</param>
        public NoteTypeMessageService(IPermissionService permissionService)
            : base(permissionService) { }
    }
}
