/*
 * Supplies WordPress product sync headers to the generic header service. It loads them through the
 * JalneLix WordPress product service, either by id or by last-sync time. It also builds the
 * matching key that pairs a WordPress product with a local one.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProductHeaderService
        : WordPressEntityHeaderService<WordPressProductSyncHeader>, IWordPressProductHeaderService
    {
        private readonly IJalneLixWordPressProductService _jalneLixWordPressProductService;

        public WordPressProductHeaderService(IJalneLixWordPressProductService jalneLixWordPressProductService)
        {
            _jalneLixWordPressProductService = jalneLixWordPressProductService;
        }

        public override IDictionary<long, WordPressProductSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressProductService.LoadAllHeader(idList);
        }

        /// <summary>
        /// The key is title and price joined by a pipe. For example, title "Desk" and price
        /// 1234.567 give "Desk|1,234.57" in an en-US culture. Separators follow the current
        /// culture.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressProductSyncHeader entityHeader)
        {
            return new List<string> { entityHeader.Title + "|" + entityHeader.UnitPrice.ToString("#,#.##") };
        }

        public override IDictionary<long, WordPressProductSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressProductService.LoadAllHeader(lastSync);
        }
    }
}
