/*
 * Contract with a single asynchronous Init call that takes no arguments.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISMSInitService
    {
        System.Threading.Tasks.Task Init();
    }
}
