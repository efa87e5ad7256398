/*
 * Manages task priorities on top of the generic property-object service, which works through the
 * priority DAO. It adds a usage check that queries the task DAO for any task pointing at a given
 * priority.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module { 
    public class TaskPriorityService : PELDEBEX.ServerCluster.Object.PropertyObjectService<PELDEBEX.ServerCluster.Module.TaskPriority>, PELDEBEX.ServerCluster.Module.ITaskPriorityService, PELDEBEX.ServerCluster.Object.IPropertyObjectService<PELDEBEX.ServerCluster.Module.TaskPriority>, PELDEBEX.ServerCluster.Object.IObjectService<PELDEBEX.ServerCluster.Module.TaskPriority>, PELDEBEX.ServerCluster.Object.IObjectService<PELDEBEX.ServerCluster.Module.TaskPriority, System.Guid>, PELDEBEX.ServerCluster.Object.IObjectService, PELDEBEX.ServerCluster.Object.IService
    {
        private readonly PELDEBEX.ServerCluster.Module.ITaskDao _taskDao;

        public TaskPriorityService(PELDEBEX.ServerCluster.Module.ITaskPriorityDao taskPriorityDao, PELDEBEX.ServerCluster.Module.ITaskDao taskDao) : 
                base(taskPriorityDao)
        {
            _taskDao = taskDao;
        }

        /// <summary>
        /// Reports whether any task currently refers to the priority with this id.
        /// </summary>
        public override bool IsUsed(System.Guid id)
        {
            // The empty Guid short-circuits to false without touching the task query.
            if (id == System.Guid.Empty)
            {
                return false;
            }

            // Any stops at the first task whose priority id matches, so one referencing task is
            // enough to return true.
            return _taskDao.GetQuery().Any(task => task.Priority.Id == id);
        }
    }
}
