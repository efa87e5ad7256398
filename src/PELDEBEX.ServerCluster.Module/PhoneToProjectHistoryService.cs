/*
 * Ties the generic object history service to phone-to-project history records; the base receives
 * the data access object and supplies every operation.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneToProjectHistoryService
         : ObjectHistoryService<PhoneToProjectHistory>, IPhoneToProjectHistoryService
    {
        public PhoneToProjectHistoryService(IPhoneToProjectHistoryDao phoneToProjectHistoryDao)
            : base(phoneToProjectHistoryDao)
        {

        }        
    }
}
