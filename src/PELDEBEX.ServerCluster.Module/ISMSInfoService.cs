/*
 * Contract for an asynchronous Save that takes an SMSInfoSaveRequest and yields an SMSInfo.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISMSInfoService
    {
        Task<SMSInfo> Save(SMSInfoSaveRequest smsInfoSaveRequest);
    }
}
