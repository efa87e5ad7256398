/*
 * Exposes history records for phone recording captures by handing the injected history DAO to the
 * shared ObjectHistoryService base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

public class PhoneRecordingCaptureHistoryService : ObjectHistoryService<PhoneRecordingCaptureHistory>, IPhoneRecordingCaptureHistoryService
{
    public PhoneRecordingCaptureHistoryService(IPhoneRecordingCaptureHistoryDao phoneRecordingCaptureHistoryDao) : base(phoneRecordingCaptureHistoryDao)
    {
    }
}
