using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISMSReceiveMessageMonitor
    {
        /// <summary>
        /// Returns a Task so the provider can await asynchronous handling.
        /// </summary>
        Task Handle(SMSMessageReceivedEventArgs smsMessageReceivedEventArgs);
    }
}
