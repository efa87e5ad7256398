/*
 * Binds the generic object history service to phone stage history records; the constructor passes
 * the data access object to the base, which does all the work.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneStageHistoryService
         : ObjectHistoryService<PhoneStageHistory>, IPhoneStageHistoryService
    {
        public PhoneStageHistoryService(IPhoneStageHistoryDao phoneStageHistoryDao)
            : base(phoneStageHistoryDao)
        {

        }        
    }
}
