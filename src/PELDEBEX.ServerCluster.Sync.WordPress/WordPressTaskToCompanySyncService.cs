using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Pairs JalneLix TaskToCompany records with WordPress links keyed by long ids; the sync flow
    /// comes from SyncService.
    /// </summary>
    public class WordPressTaskToCompanySyncService : SyncService<long, TaskToCompany, WordPressTaskToCompany>, IWordPressTaskToCompanySyncService
    {
        public WordPressTaskToCompanySyncService(
            IWordPressSyncTaskToCompanyConvertService syncEntityConvertService,
            IWordPressSyncJalneLixTaskToCompanyService jalneLixEntityService,
            IWordPressTaskToCompanyService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) :
            base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
