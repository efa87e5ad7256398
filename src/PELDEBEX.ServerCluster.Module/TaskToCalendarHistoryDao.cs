/*
 * Data access for TaskToCalendarHistory, inherited whole from ObjectHistoryDao with nothing added.
 */
using NHibernate;
using Spring.Data.NHibernate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskToCalendarHistoryDao : ObjectHistoryDao<TaskToCalendarHistory>, ITaskToCalendarHistoryDao
    {
    }
}
