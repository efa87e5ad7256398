/*
 * Service for TaskAttachmentHistory records; its only member is a constructor that passes the
 * injected ITaskAttachmentHistoryDao to ObjectHistoryService, which supplies all behaviour.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Message;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskAttachmentHistoryService : ObjectHistoryService<TaskAttachmentHistory>, ITaskAttachmentHistoryService
    {
        public TaskAttachmentHistoryService(ITaskAttachmentHistoryDao taskAttachmentHistoryDao)
            : base(taskAttachmentHistoryDao)
        {
        }
    }
}
