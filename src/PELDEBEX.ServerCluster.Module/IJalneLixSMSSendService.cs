/*
 * Contract for sending one JalneLixSMSSendRequest and getting back a JalneLixSMSSendResponse,
 * asynchronously.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSSendService
    {
        Task<JalneLixSMSSendResponse> Send(JalneLixSMSSendRequest jalneLixSMSSendRequest);
    }
}
