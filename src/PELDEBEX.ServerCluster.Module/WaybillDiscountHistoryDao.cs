/*
 * Stores waybill discount history records entirely through the generic object history DAO base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillDiscountHistoryDao : PELDEBEX.ServerCluster.Object.ObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillDiscountHistory>, PELDEBEX.ServerCluster.Module.IWaybillDiscountHistoryDao
    {
        public WaybillDiscountHistoryDao() : base()
        {
        }
    }
}
