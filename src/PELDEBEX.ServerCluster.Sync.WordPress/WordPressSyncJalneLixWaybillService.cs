/*
 * Exposes waybill entities to the JalneLix side of WordPress sync by handing the waybill service
 * to the generic base.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixWaybillService : WordPressSyncJalneLixEntityService<Waybill>, IWordPressSyncJalneLixWaybillService
    {
        public WordPressSyncJalneLixWaybillService(
            IWaybillService waybillService
        ) : base(
            waybillService
        )
        {
        }
    }
}
