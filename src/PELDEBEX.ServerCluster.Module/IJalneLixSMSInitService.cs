/*
 * Single asynchronous Init operation with no arguments and no result.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSInitService
    {
        System.Threading.Tasks.Task Init();
    }
}
