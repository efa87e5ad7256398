/*
 * Keeps the history of task priorities. All behaviour comes from the generic ObjectHistoryService
 * bound to TaskPriorityHistory, and the constructor only hands the task priority history DAO to
 * that base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module { 
    public class TaskPriorityHistoryService : PELDEBEX.ServerCluster.Object.ObjectHistoryService<PELDEBEX.ServerCluster.Module.TaskPriorityHistory>, PELDEBEX.ServerCluster.Module.ITaskPriorityHistoryService, PELDEBEX.ServerCluster.Object.IObjectHistoryService<PELDEBEX.ServerCluster.Module.TaskPriorityHistory>, PELDEBEX.ServerCluster.Object.IObjectHistoryService
    {
        public TaskPriorityHistoryService(PELDEBEX.ServerCluster.Module.ITaskPriorityHistoryDao taskPriorityHistoryDao) : 
                base(taskPriorityHistoryDao)
        {
        }
    }
}
