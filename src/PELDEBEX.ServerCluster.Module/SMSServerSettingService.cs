using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSServerSettingService : ISMSServerSettingService
    {
        /// <summary>
        /// Always returns the same fixed provider name, that of the JalneLixSMS integration, without reading any
        /// stored setting.
        /// </summary>
        public Task<SMSServerSetting> GetSMSServerSetting()
        {
            return System.Threading.Tasks.Task.FromResult(new SMSServerSetting() { SMSProviderName = "JalneLixSMS" });
        }
    }
}
