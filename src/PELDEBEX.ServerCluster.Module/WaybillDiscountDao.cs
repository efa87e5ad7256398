/*
 * Provides waybill discount data access entirely through the generic object DAO base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillDiscountDao : PELDEBEX.ServerCluster.Object.ObjectDao<PELDEBEX.ServerCluster.Module.WaybillDiscount>, PELDEBEX.ServerCluster.Module.IWaybillDiscountDao
    {
        public WaybillDiscountDao() : base()
        {
        }
    }
}
