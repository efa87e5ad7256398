/*
 * Publishes messages for task status objects, relying on ObjectMessageService with the given
 * permission service.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
	public class TaskStatusMessageService : ObjectMessageService
    {
        public TaskStatusMessageService(IPermissionService permissionService)
            : base(permissionService)
        {
        }

        /// <summary>
        /// This override is the class's only behaviour of its own.
        /// </summary>
        protected override MessageType MessageType { get => MessageType.TaskStatus; }
    }
}
