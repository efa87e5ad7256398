/*
 * Supplies WordPress-side currency sync headers to the base header service. They are loaded by id
 * list or by a time value, both through the JalneLix WordPress currency service. A currency's
 * distinctions are its Code alone.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCurrencyHeaderService : WordPressEntityHeaderService<WordPressCurrencySyncHeader>, IWordPressCurrencyHeaderService
    {
        private readonly IJalneLixWordPressCurrencyService jalneLixWordPressCurrencyService;

        public WordPressCurrencyHeaderService(IJalneLixWordPressCurrencyService jalneLixWordPressCurrencyService)
        {
            this.jalneLixWordPressCurrencyService = jalneLixWordPressCurrencyService;
        }

        public override IDictionary<long, WordPressCurrencySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return jalneLixWordPressCurrencyService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Always a one-element list; for example, a header with code EUR yields [EUR], and a null
        /// Code yields a list holding null.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressCurrencySyncHeader entityHeader)
        {
            return new List<string>()
            {
                entityHeader.Code
            };
        }

        /// <summary>
        /// Overload taking a time value, which is passed to LoadAllHeader unchanged.
        /// </summary>
        public override IDictionary<long, WordPressCurrencySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return jalneLixWordPressCurrencyService.LoadAllHeader(lastSync);
        }
    }
}
