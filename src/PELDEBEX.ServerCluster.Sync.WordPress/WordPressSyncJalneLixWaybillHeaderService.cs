/*
 * Supplies waybill sync headers, keyed by Guid, to the generic JalneLix entity header base by
 * delegating every load to the injected waybill sync header service.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixWaybillHeaderService : WordPressSyncJalneLixEntityHeaderService<WaybillSyncHeader>, IWordPressSyncJalneLixWaybillHeaderService
    {
        private readonly IWaybillSyncHeaderService _waybillSyncHeaderService;

        public WordPressSyncJalneLixWaybillHeaderService(IWaybillSyncHeaderService waybillSyncHeaderService)
        {
            _waybillSyncHeaderService = waybillSyncHeaderService;
        }

        /// <summary>
        /// The userId argument is ignored, so headers are loaded by last-sync time alone, the same
        /// for every user.
        /// </summary>
        public override IDictionary<Guid, WaybillSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _waybillSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, WaybillSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _waybillSyncHeaderService.LoadAll(idList);
        }

        /// <summary>
        /// No distinction strings are produced for waybill headers; each call returns a new, empty
        /// list.
        /// </summary>
        public override IList<string> GetDistinctions(WaybillSyncHeader entityHeader)
        {
            return new List<string>();
        }
    }
}
