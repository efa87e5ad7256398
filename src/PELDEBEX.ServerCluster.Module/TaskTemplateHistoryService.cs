/*
 * Service for the history records of task templates; its constructor passes the given history DAO
 * to the generic base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskTemplateHistoryService : ObjectHistoryService<TaskTemplateHistory>, ITaskTemplateHistoryService
    {
        public TaskTemplateHistoryService(ITaskTemplateHistoryDao taskTemplateHistoryDao)
            : base(taskTemplateHistoryDao)
        {}
    }
}
