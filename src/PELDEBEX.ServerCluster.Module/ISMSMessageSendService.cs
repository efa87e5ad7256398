/*
 * Contract that sends from SMSSendDetailArgs and yields an SMSInfo asynchronously.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISMSMessageSendService
    {
        Task<SMSInfo> Send(SMSSendDetailArgs smsSendDetailArgs);
    }
}
