/*
 * Records phone history entries through the generic history service and its injected data-access
 * object.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneHistoryService 
        : ObjectHistoryService<PhoneHistory>, IPhoneHistoryService
    {
        public PhoneHistoryService(IPhoneHistoryDao phoneHistoryDao)
            : base(phoneHistoryDao)
        {
        }
    }
}
