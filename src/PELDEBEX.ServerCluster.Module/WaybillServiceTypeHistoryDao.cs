/*
 * Stores waybill service type history records entirely through the generic object history DAO
 * base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillServiceTypeHistoryDao : PELDEBEX.ServerCluster.Object.ObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillServiceTypeHistory>, PELDEBEX.ServerCluster.Module.IWaybillServiceTypeHistoryDao
    {
        public WaybillServiceTypeHistoryDao() : base()
        {
        }
    }
}
