/*
 * Ties the generic object history service to phone-to-email history records; the base receives the
 * data access object and supplies every operation.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneToEmailHistoryService
         : ObjectHistoryService<PhoneToEmailHistory>, IPhoneToEmailHistoryService
    {
        public PhoneToEmailHistoryService(IPhoneToEmailHistoryDao phoneToEmailHistoryDao)
            : base(phoneToEmailHistoryDao)
        {

        }
    }
}
