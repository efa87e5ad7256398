/*
 * Gives task status histories their storage by passing the history data access object to the
 * generic ObjectHistoryService base.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class TaskStatusHistoryService : ObjectHistoryService<TaskStatusHistory>, ITaskStatusHistoryService
	{
		public TaskStatusHistoryService(ITaskStatusHistoryDao taskStatusHistoryDao)
			: base(taskStatusHistoryDao)
		{
		}
	}
}
