/*
 * Exposes waybill statuses to sync as the JalneLix-side entity service. It hands the waybill
 * status service to the generic base and adds nothing further.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using PELDEBEX.ServerCluster.Module;

    public class WordPressSyncJalneLixWaybillStatusService : WordPressSyncJalneLixEntityService<WaybillStatus>, IWordPressSyncJalneLixWaybillStatusService
    {
        public WordPressSyncJalneLixWaybillStatusService( IWaybillStatusService waybillStatusService ) : base(
            waybillStatusService )
        {
        }
    }
}
