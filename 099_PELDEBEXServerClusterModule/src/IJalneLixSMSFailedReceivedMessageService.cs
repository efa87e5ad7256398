using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Provider;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSFailedReceivedMessageService
    {
        /// <summary>
        /// Lists received messages that failed to be handled, for retry.
        /// </summary>
        Task<IList<FailedHandledReceivedMessage>> LoadAll();

        /// <summary>
        /// Removes the failed received messages whose ids are given.
        /// </summary>
        Task DeleteAll(IList<long> failedPublishedReceivedMessageIds);
    }
}
