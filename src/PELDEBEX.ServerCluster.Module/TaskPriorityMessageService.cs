/*
 * Message service for task priority objects: it passes the permission service to
 * ObjectMessageService and tags its messages with the TaskPriority message type.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module { 
    public class TaskPriorityMessageService : PELDEBEX.ServerCluster.Entity.ObjectMessageService
    {
        public TaskPriorityMessageService(PELDEBEX.ServerCluster.Permission.IPermissionService permissionService) : 
                base(permissionService)
        {
        }
        protected override MessageType MessageType
        {
            get
            {
                return PELDEBEX.ServerCluster.Core.MessageType.TaskPriority;
            }
        }
    }
}
