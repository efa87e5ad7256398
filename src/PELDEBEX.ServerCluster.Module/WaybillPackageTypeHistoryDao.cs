/*
 * Stores waybill package type history records entirely through the generic object history DAO
 * base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillPackageTypeHistoryDao : PELDEBEX.ServerCluster.Object.ObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillPackageTypeHistory>, PELDEBEX.ServerCluster.Module.IWaybillPackageTypeHistoryDao
    {
        public WaybillPackageTypeHistoryDao() : base()
        {
        }
    }
}
