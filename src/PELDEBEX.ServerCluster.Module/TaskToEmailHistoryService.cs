/*
 * Binds the generic history service to TaskToEmailHistory records. All behaviour comes from the
 * base class, which receives the constructor's DAO.
 */
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Entity;

using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Module {

    public class TaskToEmailHistoryService : ObjectHistoryService<TaskToEmailHistory>, ITaskToEmailHistoryService {

        public TaskToEmailHistoryService (ITaskToEmailHistoryDao taskToEmailHistoryDao) : base (taskToEmailHistoryDao) {



        }

    }

}
