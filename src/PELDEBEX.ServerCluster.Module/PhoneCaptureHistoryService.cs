/*
 * Records the history entries for phone captures by passing its data-access object to the shared
 * generic history service.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneCaptureHistoryService 
        : ObjectHistoryService<PhoneCaptureHistory>, IPhoneCaptureHistoryService
    {
        public PhoneCaptureHistoryService(IPhoneCaptureHistoryDao phoneCaptureHistoryDao)
            : base(phoneCaptureHistoryDao)
        {
        }
    }
}
