/*
 * Service for WaybillTrackingHistory records that adds no members of its own and hands the
 * injected DAO to the ObjectHistoryService base constructor.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillTrackingHistoryService : ObjectHistoryService<WaybillTrackingHistory>, IWaybillTrackingHistoryService
    {
        public WaybillTrackingHistoryService(IWaybillTrackingHistoryDao waybillTrackingHistoryDao) : base(waybillTrackingHistoryDao)
        {
        }
    }
}
