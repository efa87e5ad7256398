/*
 * Provides waybill tracking data access entirely through the generic object DAO base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillTrackingDao : PELDEBEX.ServerCluster.Object.ObjectDao<PELDEBEX.ServerCluster.Module.WaybillTracking>, PELDEBEX.ServerCluster.Module.IWaybillTrackingDao
    {
        public WaybillTrackingDao() : base()
        {
        }
    }
}
