/*
 * Provides waybill tax data access entirely through the generic object DAO base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillTaxDao : PELDEBEX.ServerCluster.Object.ObjectDao<PELDEBEX.ServerCluster.Module.WaybillTax>, PELDEBEX.ServerCluster.Module.IWaybillTaxDao
    {
        public WaybillTaxDao() : base()
        {
        }
    }
}
