using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The ids of the phone system's calls already taken in (or skipped), which AudioVisualService
    /// reads so that a call is taken in once.
    /// </summary>
    public class PhoneCaptureService : ObjectService<PhoneCapture>, IPhoneCaptureService
    {
        public PhoneCaptureService(IPhoneCaptureDao phoneCaptureDao) : base(phoneCaptureDao)
        {
        }
    }

    /// <summary>
    /// The ids of the phone system's recordings already taken in.
    /// </summary>
    public class PhoneRecordingCaptureService : ObjectService<PhoneRecordingCapture>, IPhoneRecordingCaptureService
    {
        public PhoneRecordingCaptureService(IPhoneRecordingCaptureDao phoneRecordingCaptureDao) : base(phoneRecordingCaptureDao)
        {
        }
    }

    /// <summary>
    /// The ids of the phone system's voicemails already taken in.
    /// </summary>
    public class PhoneVoicemailCaptureService : ObjectService<PhoneVoicemailCapture>, IPhoneVoicemailCaptureService
    {
        public PhoneVoicemailCaptureService(IPhoneVoicemailCaptureDao phoneVoicemailCaptureDao) : base(phoneVoicemailCaptureDao)
        {
        }
    }

    public interface IPhoneVoicemailCaptureDao : IObjectDao<PhoneVoicemailCapture>
    {
    }

    public class PhoneVoicemailCaptureDao : ObjectDao<PhoneVoicemailCapture>, IPhoneVoicemailCaptureDao
    {
    }

    /// <summary>
    /// The users' extensions on the phone system.
    /// </summary>
    public class UserExtensionDao : ObjectDao<UserExtension>, IUserExtensionDao
    {
    }
}
