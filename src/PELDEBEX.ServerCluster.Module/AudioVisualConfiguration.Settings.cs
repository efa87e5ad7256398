using System.IO;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The phone system's (PBX) settings of the server, section "AudioVisual" of its settings: the user name, the
    /// password (encrypted as Encryption.EncryptRegistry does), whether downloaded recordings and voicemails are
    /// deleted on the phone system, the folder for downloads, and the country code and international prefix of
    /// the numbers. They are read when asked for, so settings made later take effect without a restart.
    /// </summary>
    public partial class AudioVisualConfiguration : IAudioVisualConfiguration
    {
        public AudioVisualConfiguration()
        {
            CurrentCountryCode = Setting(nameof(CurrentCountryCode));
            InternationalDirectDialingPrefix = Setting(nameof(InternationalDirectDialingPrefix));
        }

        public string TempPath => Setting(nameof(TempPath)) ?? Path.GetTempPath();

        public string PBXUserName => Setting(nameof(PBXUserName));

        public string PBXPassword => Setting(nameof(PBXPassword));

        public bool PBXDeleteRecording => Setting(nameof(PBXDeleteRecording)) == bool.TrueString;

        public bool PBXDeleteVoicemail => Setting(nameof(PBXDeleteVoicemail)) == bool.TrueString;

        private static string Setting(string name) => GlobalConfiguration.Configuration?["AudioVisual:" + name];
    }
}
