/*
 * Local Currency store for the WordPress currency sync. It is built on ICurrencyService, and all
 * behavior comes from WordPressSyncJalneLixEntityService.
 */
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixCurrencyService : WordPressSyncJalneLixEntityService<Currency>, IWordPressSyncJalneLixCurrencyService
    {
        public WordPressSyncJalneLixCurrencyService(ICurrencyService currencyService): base(currencyService)
        {
        }
    }
}
