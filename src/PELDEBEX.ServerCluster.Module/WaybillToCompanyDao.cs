/*
 * Provides data access for waybill-to-company links entirely through the generic object DAO base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillToCompanyDao : PELDEBEX.ServerCluster.Object.ObjectDao<PELDEBEX.ServerCluster.Module.WaybillToCompany>, PELDEBEX.ServerCluster.Module.IWaybillToCompanyDao
    {
        public WaybillToCompanyDao() : base()
        {
        }
    }
}
