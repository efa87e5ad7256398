/*
 * Adds a task status change callback, which receives the previous status, to the generic Task
 * message contract.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public interface ITaskMessageService
      : PELDEBEX.ServerCluster.Entity.IEntityMessageService<Task, TaskListView>
    {
        void OnTaskStatusChanged(TaskListView taskListView, TaskStatus previousStatus);
    }
}
