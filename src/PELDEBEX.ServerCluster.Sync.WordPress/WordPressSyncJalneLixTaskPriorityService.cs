/*
 * Task-priority entity service for the JalneLix side; all behaviour comes from
 * WordPressSyncJalneLixEntityService, built over the injected ITaskPriorityService.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaskPriorityService : WordPressSyncJalneLixEntityService<TaskPriority>, IWordPressSyncJalneLixTaskPriorityService
    {
        public WordPressSyncJalneLixTaskPriorityService(ITaskPriorityService taskPriorityService) : base(taskPriorityService)
        {
        }
    }
}
