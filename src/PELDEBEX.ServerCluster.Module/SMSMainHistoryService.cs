/*
 * Supplies SMSMainHistory record handling through the generic ObjectHistoryService, backed by the
 * injected SMSMainHistory data-access object.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSMainHistoryService : ObjectHistoryService<SMSMainHistory>, ISMSMainHistoryService
    {
        public SMSMainHistoryService(ISMSMainHistoryDao smsMainHistoryDao)
            : base(smsMainHistoryDao)
        {
        }
    }
}
