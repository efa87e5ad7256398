/*
 * Serves waybill package type history by passing the injected history DAO to the generic object
 * history service base, adding no logic.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillPackageTypeHistoryService : PELDEBEX.ServerCluster.Object.ObjectHistoryService<PELDEBEX.ServerCluster.Module.WaybillPackageTypeHistory>, PELDEBEX.ServerCluster.Module.IWaybillPackageTypeHistoryService
    {
        public WaybillPackageTypeHistoryService(PELDEBEX.ServerCluster.Module.IWaybillPackageTypeHistoryDao waybillPackageTypeHistoryDao) : base(waybillPackageTypeHistoryDao)
        {
        }
    }
}
