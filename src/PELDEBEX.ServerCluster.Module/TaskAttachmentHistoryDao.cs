/*
 * Data access for TaskAttachmentHistory, inherited whole from ObjectHistoryDao with nothing added.
 */
using NHibernate;
using Spring.Data.NHibernate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskAttachmentHistoryDao : ObjectHistoryDao<TaskAttachmentHistory>, ITaskAttachmentHistoryDao
    {
    }
}
