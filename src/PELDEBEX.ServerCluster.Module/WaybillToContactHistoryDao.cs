/*
 * Stores waybill-to-contact history records entirely through the generic object history DAO base
 * class.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillToContactHistoryDao : PELDEBEX.ServerCluster.Object.ObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillToContactHistory>, PELDEBEX.ServerCluster.Module.IWaybillToContactHistoryDao
    {
        public WaybillToContactHistoryDao() : base()
        {
        }
    }
}
