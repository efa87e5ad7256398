/*
 * Data access for TaskType, inherited whole from ObjectDao with nothing added.
 */
using NHibernate;
using Spring.Data.NHibernate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskTypeDao : ObjectDao<TaskType>, ITaskTypeDao
    {
    }
}
