using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSMessageReceivedEventMonitor
    {
        /// <summary>
        /// Registers a monitor that is told about incoming messages.
        /// </summary>
        Task AddReceiveMessageMonitor(ISMSReceiveMessageMonitor smsReceiveMessageMonitor);

        Task HandleMessageReceived(JalneLixSMSMessageReceivedEventArgs jalneLixSMSMessageReceivedEventArgs);

        /// <summary>
        /// Takes a batch of received events in one call, as well as the single-event overload
        /// above.
        /// </summary>
        Task HandleMessageReceived(IList<JalneLixSMSMessageReceivedEventArgs> jalneLixSMSMessageReceivedEventArgsList);

    }
}
