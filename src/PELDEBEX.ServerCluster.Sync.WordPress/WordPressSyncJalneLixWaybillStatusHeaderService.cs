/*
 * Supplies waybill status sync headers for the JalneLix side of WordPress sync. It loads them from
 * the waybill status header service, either as everything changed since a time or as an explicit
 * list of ids. The user id in both load calls is ignored, and no header yields any distinction
 * strings.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;

    using PELDEBEX.ServerCluster.Module;

    public class WordPressSyncJalneLixWaybillStatusHeaderService : WordPressSyncJalneLixEntityHeaderService<WaybillStatusSyncHeader>, IWordPressSyncJalneLixWaybillStatusHeaderService
    {
        private readonly IWaybillStatusSyncHeaderService waybillStatusSyncHeaderService;

        public WordPressSyncJalneLixWaybillStatusHeaderService(
            IWaybillStatusSyncHeaderService waybillStatusSyncHeaderService )
        {
            this.waybillStatusSyncHeaderService = waybillStatusSyncHeaderService;
        }

        /// <summary>
        /// Every header yields an empty list, whatever its contents.
        /// </summary>
        public override IList<string> GetDistinctions( WaybillStatusSyncHeader entityHeader )
        {
            return new List<string>();
        }

        /// <summary>
        /// Only lastSync is passed on, so the result is the same for any userId.
        /// </summary>
        public override IDictionary<Guid, WaybillStatusSyncHeader> LoadAllHeaders( Guid userId, DateTime lastSync )
        {
            return this.waybillStatusSyncHeaderService.LoadAll( lastSync );
        }

        /// <summary>
        /// The id list is handed over unchanged; userId plays no part in the lookup.
        /// </summary>
        public override IDictionary<Guid, WaybillStatusSyncHeader> LoadAllHeadersById( Guid userId, IList<Guid> idList )
        {
            return this.waybillStatusSyncHeaderService.LoadAll( idList );
        }
    }
}
