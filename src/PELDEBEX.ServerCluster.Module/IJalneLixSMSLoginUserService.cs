/*
 * Returns the access key and secret together as a named tuple, asynchronously.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSLoginUserService
    {
        Task<(string accessKey, string accessSecret)> GetAuthInfo();
    }
}
