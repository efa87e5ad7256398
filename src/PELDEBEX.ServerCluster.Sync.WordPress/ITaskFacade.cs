/*
 * Asynchronous contract that creates a task from a TaskCreateRequest; the returned Task carries no
 * value.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface ITaskFacade
    {
        Task CreateTask(TaskCreateRequest taskCreateRequest);
    }
}
