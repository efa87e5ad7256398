/*
 * Ties ObjectDao<TaskAssignee> to ITaskAssigneeDao and adds no members.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using PELDEBEX.ServerCluster.Object;

    public class TaskAssigneeDao : ObjectDao<TaskAssignee>, ITaskAssigneeDao
    {
        public TaskAssigneeDao()
        {
        }
    }
}
