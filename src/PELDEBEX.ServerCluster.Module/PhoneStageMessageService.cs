/*
 * Specialises the shared object message service for phone stages. It adds only the PhoneStage
 * message type and passes the permission service to the base unchanged.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Message;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneStageMessageService : ObjectMessageService
    {
        /// <param name="permissionService">权限服务</param>
        public PhoneStageMessageService(IPermissionService permissionService)
            : base(permissionService)
        { 
            
        }

        /// <summary>
        /// 消息类型
        /// </summary>
        protected override MessageType MessageType
        {
            get { return MessageType.PhoneStage; }
        }

    }
}
