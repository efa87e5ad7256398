/*
 * Stores waybill tax history records entirely through the generic object history DAO.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillTaxHistoryDao : PELDEBEX.ServerCluster.Object.ObjectHistoryDao<PELDEBEX.ServerCluster.Module.WaybillTaxHistory>, PELDEBEX.ServerCluster.Module.IWaybillTaxHistoryDao
    {
        public WaybillTaxHistoryDao() : base()
        {
        }
    }
}
