/*
 * Ties the generic object history service to phone-to-company history records; the base receives
 * the data access object and supplies every operation.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneToCompanyHistoryService
         : ObjectHistoryService<PhoneToCompanyHistory>, IPhoneToCompanyHistoryService
    {
        public PhoneToCompanyHistoryService(IPhoneToCompanyHistoryDao phoneToCompanyHistoryDao)
            : base(phoneToCompanyHistoryDao)
        {

        }        
    }
}
