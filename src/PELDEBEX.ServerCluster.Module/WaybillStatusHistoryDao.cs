/*
 * Stores waybill status history records entirely through the generic object history DAO base
 * class.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillStatusHistoryDao : PELDEBEX.ServerCluster.Object.ObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillStatusHistory>, PELDEBEX.ServerCluster.Module.IWaybillStatusHistoryDao
    {
        public WaybillStatusHistoryDao() : base()
        {
        }
    }
}
