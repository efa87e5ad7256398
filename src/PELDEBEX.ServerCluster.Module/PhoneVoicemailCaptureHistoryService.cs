/*
 * Ties the generic object history service to phone voicemail capture history records; the
 * constructor hands the data access object to the base, which supplies every operation.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneVoicemailCaptureHistoryService
         : ObjectHistoryService<PhoneVoicemailCaptureHistory>, IPhoneVoicemailCaptureHistoryService
    {
        public PhoneVoicemailCaptureHistoryService(IPhoneVoicemailCaptureHistoryDao phoneVoicemailCaptureHistoryDao)
            : base(phoneVoicemailCaptureHistoryDao)
        {

        }        
    }
}
