/*
 * Binds the generic object service to TaskToProject records by handing the injected DAO to the
 * base class.
 */
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
    public class TaskToProjectService : ObjectService<TaskToProject>, ITaskToProjectService {

        public TaskToProjectService (ITaskToProjectDao taskToProjectDao) : base (taskToProjectDao) {

        }

    }

}
