/*
 * Stores waybill history records entirely through the generic object history DAO base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillHistoryDao : PELDEBEX.ServerCluster.Object.ObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillHistory>, PELDEBEX.ServerCluster.Module.IWaybillHistoryDao
    {
        public WaybillHistoryDao() : base()
        {
        }
    }
}
