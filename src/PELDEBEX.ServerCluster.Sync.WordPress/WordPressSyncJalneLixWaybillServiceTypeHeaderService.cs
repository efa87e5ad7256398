/*
 * Supplies JalneLix-side waybill service type sync headers to the WordPress sync base class by
 * passing each load straight to the injected header service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixWaybillServiceTypeHeaderService : WordPressSyncJalneLixEntityHeaderService<WaybillServiceTypeSyncHeader>, IWordPressSyncJalneLixWaybillServiceTypeHeaderService
    {
        private readonly IWaybillServiceTypeSyncHeaderService _waybillServiceTypeSyncHeaderService;

        public WordPressSyncJalneLixWaybillServiceTypeHeaderService(IWaybillServiceTypeSyncHeaderService waybillServiceTypeSyncHeaderService )
        {
            _waybillServiceTypeSyncHeaderService = waybillServiceTypeSyncHeaderService;
        }

        /// <summary>
        /// Returns a fresh empty list, so a header of this type contributes no distinguishing
        /// values.
        /// </summary>
        public override IList<string> GetDistinctions(WaybillServiceTypeSyncHeader entityHeader)
        {
            return new List<string>();
        }

        /// <summary>
        /// userId is ignored; the loaded headers depend only on lastSync.
        /// </summary>
        public override IDictionary<Guid, WaybillServiceTypeSyncHeader> LoadAllHeaders( Guid userId, DateTime lastSync )
        {
            return _waybillServiceTypeSyncHeaderService.LoadAll( lastSync );
        }

        /// <summary>
        /// userId is ignored here too; headers are loaded by the given id list alone.
        /// </summary>
        public override IDictionary<Guid, WaybillServiceTypeSyncHeader> LoadAllHeadersById( Guid userId, IList<Guid> idList )
        {
            return _waybillServiceTypeSyncHeaderService.LoadAll( idList );
        }
    }
}
