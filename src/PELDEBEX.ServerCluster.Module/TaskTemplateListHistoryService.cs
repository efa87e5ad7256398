/*
 * Service for the history records of task template lists; its constructor passes the given history
 * DAO to the generic base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskTemplateListHistoryService : ObjectHistoryService<TaskTemplateListHistory>, ITaskTemplateListHistoryService
    {
        public TaskTemplateListHistoryService(ITaskTemplateListHistoryDao taskTemplateListHistoryDao)
            : base(taskTemplateListHistoryDao)
        {}
    }
}
