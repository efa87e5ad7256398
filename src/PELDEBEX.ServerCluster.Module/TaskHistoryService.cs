/*
 * Service for TaskHistory records; its constructor passes the injected ITaskHistoryDao to
 * EntityHistoryService, which supplies all behaviour.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Message;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskHistoryService : EntityHistoryService<TaskHistory>, ITaskHistoryService
    {
        public TaskHistoryService(ITaskHistoryDao taskHistoryDao)
            : base(taskHistoryDao)
        {
        }
    }
}
