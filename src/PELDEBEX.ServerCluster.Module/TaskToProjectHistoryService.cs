/*
 * Binds the generic history service to TaskToProjectHistory records. All behaviour is inherited,
 * and the constructor only passes its DAO to the base class.
 */
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Entity;

using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Module {

    public class TaskToProjectHistoryService : ObjectHistoryService<TaskToProjectHistory>, ITaskToProjectHistoryService {

        public TaskToProjectHistoryService (ITaskToProjectHistoryDao taskToProjectHistoryDao) : base (taskToProjectHistoryDao) {



        }

    }

}
