/*
 * Binds the generic JalneLix entity service to Task and hands the injected task service to the
 * base class, which supplies all behavior.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaskService : WordPressSyncJalneLixEntityService<Task>, IWordPressSyncJalneLixTaskService
    {
        public WordPressSyncJalneLixTaskService(ITaskService taskService) : base(taskService)
        {
        }
    }
}
