/*
 * Provides waybill status data access entirely through the generic object DAO base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillStatusDao : PELDEBEX.ServerCluster.Object.ObjectDao<PELDEBEX.ServerCluster.Module.WaybillStatus>, PELDEBEX.ServerCluster.Module.IWaybillStatusDao
    {
        public WaybillStatusDao() : base()
        {
        }
    }
}
