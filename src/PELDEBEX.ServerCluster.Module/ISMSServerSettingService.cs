/*
 * Contract that asynchronously fetches the SMSServerSetting through a parameterless call.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISMSServerSettingService
    {
        Task<SMSServerSetting> GetSMSServerSetting();
    }
}
