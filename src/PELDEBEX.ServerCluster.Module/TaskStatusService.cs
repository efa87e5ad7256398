/*
 * Manages task status values. It adds a usage check, so a status referenced by tasks or task
 * tracking entries is reported as in use.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class TaskStatusService : PropertyObjectService<TaskStatus>, ITaskStatusService
	{
 		readonly ITaskDao m_taskDao = null;
 		readonly ITaskTrackingDao m_taskTrackingDao = null;

        public TaskStatusService(ITaskStatusDao taskStatusDao, ITaskDao taskDao, ITaskTrackingDao taskTrackingDao)
            : base(taskStatusDao)
        {
			this.m_taskDao = taskDao;
			this.m_taskTrackingDao = taskTrackingDao;
		}

		public override bool IsUsed(Guid id)
		{
			if (id == Guid.Empty)
			{
				return false;
			}

			// Tasks are queried first. Task tracking entries are checked only if no task uses the
			// status.
			if (this.m_taskDao.GetQuery().Any(e => e.Status.Id == id))
			{
				return true;
			}

			return this.m_taskTrackingDao.GetQuery().Any(e => e.Status.Id == id);
		}
	}
}
