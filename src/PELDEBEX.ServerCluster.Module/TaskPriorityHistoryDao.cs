/*
 * Data access for TaskPriorityHistory, inherited whole from ObjectHistoryDao with nothing added.
 */
using NHibernate;
using Spring.Data.NHibernate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskPriorityHistoryDao : ObjectHistoryDao<TaskPriorityHistory>, ITaskPriorityHistoryDao
    {
    }
}
