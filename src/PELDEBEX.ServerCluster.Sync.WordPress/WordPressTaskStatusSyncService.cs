using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Pairs JalneLix TaskStatus records (JalneLix side) with WordPress task statuses keyed by long
    /// ids; the whole flow lives in SyncService.
    /// </summary>
    public class WordPressTaskStatusSyncService : SyncService<long, TaskStatus, WordPressTaskStatus>, IWordPressTaskStatusSyncService
    {
        public WordPressTaskStatusSyncService(
            IWordPressSyncTaskStatusConvertService syncEntityConvertService,
            IWordPressSyncJalneLixTaskStatusService jalneLixEntityService,
            IWordPressTaskStatusService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) :
            base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
