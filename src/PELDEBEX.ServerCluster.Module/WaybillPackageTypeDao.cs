/*
 * Provides waybill package type data access entirely through the generic object DAO base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillPackageTypeDao : PELDEBEX.ServerCluster.Object.ObjectDao<PELDEBEX.ServerCluster.Module.WaybillPackageType>, PELDEBEX.ServerCluster.Module.IWaybillPackageTypeDao
    {
        public WaybillPackageTypeDao() : base()
        {
        }
    }
}
