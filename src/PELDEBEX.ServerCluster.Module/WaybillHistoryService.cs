/*
 * Serves waybill history through the generic entity history service, built on the injected waybill
 * history DAO.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillHistoryService : PELDEBEX.ServerCluster.Entity.EntityHistoryService<PELDEBEX.ServerCluster.Module.WaybillHistory>, PELDEBEX.ServerCluster.Module.IWaybillHistoryService
    {
        public WaybillHistoryService(PELDEBEX.ServerCluster.Module.IWaybillHistoryDao waybillHistoryDao) : base(waybillHistoryDao)
        {
        }
    }
}
