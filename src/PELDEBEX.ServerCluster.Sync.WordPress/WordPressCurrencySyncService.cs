/*
 * Specializes SyncService for Currency and WordPressCurrency. It passes the currency converter,
 * the local currency service, the WordPress currency service and the header service to the base
 * class, and all behavior comes from that base class.
 */
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCurrencySyncService : SyncService<long, Currency, WordPressCurrency>, IWordPressCurrencySyncService
    {
        public WordPressCurrencySyncService(IWordPressCurrencyConvertService syncEntityConvertService, IWordPressSyncJalneLixCurrencyService jalneLixEntityService, IWordPressCurrencyService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService): base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
