/*
 * Generic REST contract with a typed GET, a POST with separate input and output types, and a
 * DELETE.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSRestApiService
    {
        Task<T> Get<T>(string url);

        Task<TOutput> Post<TInput, TOutput>(string url, TInput input); 

        System.Threading.Tasks.Task Delete(string url);
    }
}
