/*
 * Builds WordPress task sync on the SyncService base, keyed by long. It passes in the task convert
 * service, the local task service, the WordPress task service and the shared WordPress sync header
 * service.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// WordPress任务同步服务
    /// </summary>
    public class WordPressTaskSyncService : SyncService<long, Task, WordPressTask>, IWordPressTaskSyncService
    {
        public WordPressTaskSyncService(IWordPressSyncTaskConvertService syncEntityConvertService, IWordPressSyncJalneLixTaskService jalneLixEntityService,
            IWordPressTaskService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) :
            base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
