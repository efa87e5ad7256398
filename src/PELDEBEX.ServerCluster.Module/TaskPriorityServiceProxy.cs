/*
 * Proxy for the task priority service. It hands the real service and an object message service to
 * the generic PropertyObjectServiceProxy, where all forwarding logic lives. It implements the same
 * interfaces as TaskPriorityService, so it can be supplied wherever ITaskPriorityService is
 * expected.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module { 
    public class TaskPriorityServiceProxy : PELDEBEX.ServerCluster.Object.PropertyObjectServiceProxy<PELDEBEX.ServerCluster.Module.TaskPriority, PELDEBEX.ServerCluster.Module.ITaskPriorityService, PELDEBEX.ServerCluster.Object.IObjectMessageService>, PELDEBEX.ServerCluster.Module.ITaskPriorityService, PELDEBEX.ServerCluster.Object.IPropertyObjectService<PELDEBEX.ServerCluster.Module.TaskPriority>, PELDEBEX.ServerCluster.Object.IObjectService<PELDEBEX.ServerCluster.Module.TaskPriority>, PELDEBEX.ServerCluster.Object.IObjectService<PELDEBEX.ServerCluster.Module.TaskPriority, System.Guid>, PELDEBEX.ServerCluster.Object.IObjectService, PELDEBEX.ServerCluster.Object.IService
    {
        public TaskPriorityServiceProxy(PELDEBEX.ServerCluster.Module.ITaskPriorityService taskPriorityService, PELDEBEX.ServerCluster.Object.IObjectMessageService objectMessageService) : 
                base(taskPriorityService, objectMessageService)
        {
        }
    }
}
