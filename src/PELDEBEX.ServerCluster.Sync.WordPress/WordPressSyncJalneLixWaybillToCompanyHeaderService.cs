/*
 * Supplies sync headers for waybill-to-company links on the JalneLix side of WordPress sync. They
 * are loaded from the waybill-to-company header service, either by last sync time or by id list,
 * and the user id is ignored. Each header is described by one distinction string built from its
 * two ids.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;

    using PELDEBEX.ServerCluster.Module;

    public class WordPressSyncJalneLixWaybillToCompanyHeaderService : WordPressSyncJalneLixEntityHeaderService<WaybillToCompanySyncHeader>, IWordPressSyncJalneLixWaybillToCompanyHeaderService
    {
        private readonly IWaybillToCompanySyncHeaderService waybillToCompanySyncHeaderService;

        public WordPressSyncJalneLixWaybillToCompanyHeaderService(
            IWaybillToCompanySyncHeaderService waybillToCompanySyncHeaderService )
        {
            this.waybillToCompanySyncHeaderService = waybillToCompanySyncHeaderService;
        }

        public override IDictionary<Guid, WaybillToCompanySyncHeader> LoadAllHeaders( Guid userId, DateTime lastSync )
        {
            // userId is not used; only lastSync reaches the header service.
            return this.waybillToCompanySyncHeaderService.LoadAll( lastSync );
        }

        public override IDictionary<Guid, WaybillToCompanySyncHeader> LoadAllHeadersById( Guid userId, IList<Guid> idList )
        {
            return this.waybillToCompanySyncHeaderService.LoadAll( idList );
        }

        public override IList<string> GetDistinctions( WaybillToCompanySyncHeader entityHeader )
        {
            // The waybill and company ids are joined with a comma and no spaces. For example,
            // waybill id A and company id B give "A,B", so the same pair always gives the same
            // string.
            string name = string.Format( "{0},{1}", entityHeader.WaybillId, entityHeader.CompanyId );
            return new List<string> { name };
        }
    }
}
