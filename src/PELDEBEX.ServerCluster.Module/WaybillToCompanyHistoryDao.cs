/*
 * Stores waybill-to-company history records entirely through the generic object history DAO base
 * class.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillToCompanyHistoryDao : PELDEBEX.ServerCluster.Object.ObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillToCompanyHistory>, PELDEBEX.ServerCluster.Module.IWaybillToCompanyHistoryDao
    {
        public WaybillToCompanyHistoryDao() : base()
        {
        }
    }
}
