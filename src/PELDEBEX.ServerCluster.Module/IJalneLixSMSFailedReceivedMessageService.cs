/*
 * Contract for listing failed handled received messages and deleting a batch of them by their long
 * ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSFailedReceivedMessageService
    {
        Task<IList<FailedHandledReceivedMessage>> LoadAll();

        System.Threading.Tasks.Task DeleteAll(IList<long> failedPublishedReceivedMessageIds);
    }
}
