/*
 * Supplies waybill service type history records by giving its DAO to the generic object history
 * base, which holds all the behavior.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillServiceTypeHistoryService
        : ObjectHistoryService<WaybillServiceTypeHistory>, IWaybillServiceTypeHistoryService
    {
        public WaybillServiceTypeHistoryService(IWaybillServiceTypeHistoryDao waybillServiceTypeHistoryDao)
            : base(waybillServiceTypeHistoryDao)
        { 
        }
    }
}
