/*
 * Stores waybill tracking history records entirely through the generic object history DAO base
 * class.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillTrackingHistoryDao : PELDEBEX.ServerCluster.Object.ObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillTrackingHistory>, PELDEBEX.ServerCluster.Module.IWaybillTrackingHistoryDao
    {
        public WaybillTrackingHistoryDao() : base()
        {
        }
    }
}
