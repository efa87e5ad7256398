/*
 * Contract for an SMS provider: initialize it, list its phone numbers, send messages, and register
 * monitors for incoming messages.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISMSIntegrationService
    {
        string ProviderName { get; }
        System.Threading.Tasks.Task Init();//初始化

        Task<SMSLoadAllPhoneNumbersResponse> LoadAllPhoneNumbers();
        Task<SMSSendResponse> Send(SMSSendRequest smsSendRequest);//发送短信
        System.Threading.Tasks.Task AddReceiveMessageMonitor(ISMSReceiveMessageMonitor smsReceiveMessageMonitor);
    }
}
