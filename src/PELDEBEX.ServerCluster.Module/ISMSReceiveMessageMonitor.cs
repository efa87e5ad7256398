/*
 * Asynchronous handler for a received SMS message, registered through AddReceiveMessageMonitor.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISMSReceiveMessageMonitor
    {
        System.Threading.Tasks.Task Handle(SMSMessageReceivedEventArgs smsMessageReceivedEventArgs);
    }
}
