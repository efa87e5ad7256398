/*
 * Provides data access for waybill-to-contact links entirely through the generic object DAO base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillToContactDao : PELDEBEX.ServerCluster.Object.ObjectDao<PELDEBEX.ServerCluster.Module.WaybillToContact>, PELDEBEX.ServerCluster.Module.IWaybillToContactDao
    {
        public WaybillToContactDao() : base()
        {
        }
    }
}
