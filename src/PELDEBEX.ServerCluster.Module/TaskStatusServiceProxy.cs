/*
 * Task status proxy with no logic of its own: both services go straight to
 * PropertyObjectServiceProxy.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class TaskStatusServiceProxy : PropertyObjectServiceProxy<TaskStatus, ITaskStatusService, IObjectMessageService>, ITaskStatusService
    {
        public TaskStatusServiceProxy(ITaskStatusService taskStatusService, IObjectMessageService objectMessageService) : base(taskStatusService, objectMessageService)
        {                        
        }
    }
}
