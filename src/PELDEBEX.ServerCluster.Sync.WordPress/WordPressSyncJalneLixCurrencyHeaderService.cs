/*
 * Supplies local Currency sync headers to the WordPress sync through ICurrencySyncHeaderService,
 * by a time value or by id list, with userId unused. The distinction key is Code alone, the same
 * key the WordPress-side currency header service returns.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixCurrencyHeaderService : WordPressSyncJalneLixEntityHeaderService<CurrencySyncHeader>, IWordPressSyncJalneLixCurrencyHeaderService
    {
        private readonly ICurrencySyncHeaderService currencySyncHeaderService;

        public WordPressSyncJalneLixCurrencyHeaderService(ICurrencySyncHeaderService currencySyncHeaderService)
        {
            this.currencySyncHeaderService = currencySyncHeaderService;
        }

        /// <summary>
        /// For example, a header with code EUR yields [EUR].
        /// </summary>
        public override IList<string> GetDistinctions(CurrencySyncHeader entityHeader)
        {
            return new List<string>()
            {
                entityHeader.Code
            };
        }

        public override IDictionary<Guid, CurrencySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return currencySyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, CurrencySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return currencySyncHeaderService.LoadAll(idList);
        }
    }
}
