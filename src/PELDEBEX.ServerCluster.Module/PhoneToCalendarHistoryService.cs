/*
 * Ties the generic object history service to phone-to-calendar history records; the constructor
 * hands the data access object to the base, which supplies every operation.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneToCalendarHistoryService
         : ObjectHistoryService<PhoneToCalendarHistory>, IPhoneToCalendarHistoryService
    {
        public PhoneToCalendarHistoryService(IPhoneToCalendarHistoryDao phoneToCalendarHistoryDao)
            : base(phoneToCalendarHistoryDao)
        {

        }        
    }
}
