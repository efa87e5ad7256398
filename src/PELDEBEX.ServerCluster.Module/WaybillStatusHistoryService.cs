/*
 * Supplies waybill status history records by giving its DAO to the generic object history base,
 * which holds all the behavior.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillStatusHistoryService
        : ObjectHistoryService<WaybillStatusHistory>, IWaybillStatusHistoryService
    {
        public WaybillStatusHistoryService(IWaybillStatusHistoryDao waybillStatusHistoryDao)
            : base(waybillStatusHistoryDao)
        {
        }
    }
}
