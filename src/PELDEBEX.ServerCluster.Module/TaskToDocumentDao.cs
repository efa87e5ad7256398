/*
 * Data access for TaskToDocument, inherited whole from ObjectDao with nothing added.
 */
using NHibernate;
using Spring.Data.NHibernate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskToDocumentDao : ObjectDao<TaskToDocument>, ITaskToDocumentDao
    {
    }
}
