/*
 * Contract for registering receive-message monitors and handling received-message events, either
 * one at a time or as a list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSMessageReceivedEventMonitor
    {
        System.Threading.Tasks.Task AddReceiveMessageMonitor(ISMSReceiveMessageMonitor smsReceiveMessageMonitor);

        System.Threading.Tasks.Task HandleMessageReceived(JalneLixSMSMessageReceivedEventArgs jalneLixSMSMessageReceivedEventArgs);

        /// <summary>
        /// Overload that takes a list of event args instead of a single one.
        /// </summary>
        System.Threading.Tasks.Task HandleMessageReceived(IList<JalneLixSMSMessageReceivedEventArgs> jalneLixSMSMessageReceivedEventArgsList);

    }
}
