/*
 * Data access for TaskTemplateHistory, inherited whole from ObjectHistoryDao with nothing added.
 */
using NHibernate;
using Spring.Data.NHibernate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskTemplateHistoryDao : ObjectHistoryDao<TaskTemplateHistory>, ITaskTemplateHistoryDao
    {

    }
}
