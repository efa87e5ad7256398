/*
 * Task-status entity service for the JalneLix side, wholly inherited from
 * WordPressSyncJalneLixEntityService over the injected ITaskStatusService.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaskStatusService : WordPressSyncJalneLixEntityService<TaskStatus>, IWordPressSyncJalneLixTaskStatusService
    {
        public WordPressSyncJalneLixTaskStatusService(ITaskStatusService taskStatusService) : base(taskStatusService)
        {
        }
    }
}
