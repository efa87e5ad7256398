namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The names of the JSON files that hold the phone system's pending and failed id lists, one
    /// of each in the phone, recording and voicemail folders.
    /// </summary>
    public partial class HeaderDao
    {
        private const string PhoneRAWIdListFileName = "PhoneRAWIdList.json";
        private const string PhoneFailedRAWIdListFileName = "PhoneFailedRAWIdList.json";
        private const string RecordingRAWIdListFileName = "RecordingRAWIdList.json";
        private const string RecordingFailedRAWIdListFileName = "RecordingFailedRAWIdList.json";
        private const string VoicemailRAWIdListFileName = "VoicemailRAWIdList.json";
        private const string VoicemailFailedRAWIdListFileName = "VoicemailFailedRAWIdList.json";
    }
}
