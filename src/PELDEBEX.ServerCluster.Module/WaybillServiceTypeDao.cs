/*
 * Provides waybill service type data access entirely through the generic object DAO base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillServiceTypeDao : PELDEBEX.ServerCluster.Object.ObjectDao<PELDEBEX.ServerCluster.Module.WaybillServiceType>, PELDEBEX.ServerCluster.Module.IWaybillServiceTypeDao
    {
        public WaybillServiceTypeDao() : base()
        {
        }
    }
}
