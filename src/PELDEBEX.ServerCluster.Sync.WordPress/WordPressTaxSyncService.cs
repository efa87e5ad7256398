/*
 * Builds WordPress tax sync on the SyncService base, keyed by long. It passes in the tax convert
 * service, the local tax service, the WordPress tax service and the shared WordPress sync header
 * service.
 */
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// WordPress税率同步服务
    /// </summary>
    public class WordPressTaxSyncService : SyncService<long, Tax, WordPressTax>, IWordPressTaxSyncService
    {
        public WordPressTaxSyncService(IWordPressTaxConvertService syncEntityConvertService, IWordPressSyncJalneLixTaxService jalneLixEntityService,
            IWordPressTaxService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) :
            base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }

}
