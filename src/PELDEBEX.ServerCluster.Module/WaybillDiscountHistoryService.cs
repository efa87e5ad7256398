/*
 * Serves waybill discount history by passing the injected history DAO to the generic object
 * history service base, adding no logic of its own.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillDiscountHistoryService : PELDEBEX.ServerCluster.Object.ObjectHistoryService<PELDEBEX.ServerCluster.Module.WaybillDiscountHistory>, PELDEBEX.ServerCluster.Module.IWaybillDiscountHistoryService
    {
        public WaybillDiscountHistoryService(PELDEBEX.ServerCluster.Module.IWaybillDiscountHistoryDao waybillDiscountHistoryDao) : base(waybillDiscountHistoryDao)
        {
        }
    }
}
