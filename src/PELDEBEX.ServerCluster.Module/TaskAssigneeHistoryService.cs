/*
 * Service for TaskAssigneeHistory records; its only member is a constructor that hands the
 * injected ITaskAssigneeHistoryDao to ObjectHistoryService, which supplies all behaviour.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Message;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskAssigneeHistoryService : ObjectHistoryService<TaskAssigneeHistory>, ITaskAssigneeHistoryService
    {
        public TaskAssigneeHistoryService(ITaskAssigneeHistoryDao taskAssigneeHistoryDao)
            : base(taskAssigneeHistoryDao)
        {
        }
    }
}
