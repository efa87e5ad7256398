/*
 * Specialises the object message service for task types. The permission service goes to the base
 * class, and the overridden property tells it which message type applies.
 */
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Module {

    public class TaskTypeMessageService : ObjectMessageService {

        public TaskTypeMessageService (IPermissionService permissionService) : base (permissionService) {

        }

        /// <summary>
        /// Each read returns MessageType.TaskType.
        /// </summary>
        protected override MessageType MessageType {
            get {
                return MessageType.TaskType;
            }
        }

    }

}
