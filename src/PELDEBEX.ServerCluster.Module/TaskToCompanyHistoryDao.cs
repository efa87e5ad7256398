/*
 * Data access for TaskToCompanyHistory, inherited whole from ObjectHistoryDao with nothing added.
 */
using NHibernate;
using Spring.Data.NHibernate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskToCompanyHistoryDao : ObjectHistoryDao<TaskToCompanyHistory>, ITaskToCompanyHistoryDao
    {
    }
}
