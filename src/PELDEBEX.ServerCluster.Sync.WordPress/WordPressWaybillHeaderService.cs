/*
 * Supplies waybill sync headers by passing both loading variants to the JalneLix waybill service,
 * with no filtering or mapping of its own.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillHeaderService : WordPressEntityHeaderService<WordPressWaybillSyncHeader>, IWordPressWaybillHeaderService
    {
        private readonly IJalneLixWordPressWaybillService _jalneLixWordPressWaybillService;

        public WordPressWaybillHeaderService(IJalneLixWordPressWaybillService jalneLixWordPressWaybillService)
        {
            _jalneLixWordPressWaybillService = jalneLixWordPressWaybillService;
        }

        public override IDictionary<long, WordPressWaybillSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressWaybillService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressWaybillSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressWaybillService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Returns a new empty list on each call, so waybill headers report no distinctions and a
        /// caller that changes the list does not affect later calls.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressWaybillSyncHeader entityHeader)
        {
            return new List<string>();
        }
    }
}
