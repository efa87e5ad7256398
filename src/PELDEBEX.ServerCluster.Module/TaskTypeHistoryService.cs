/*
 * Binds the generic history service to TaskTypeHistory records. All behaviour comes from the base
 * class, which gets the constructor's DAO.
 */
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Entity;

using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Module {

    public class TaskTypeHistoryService : ObjectHistoryService<TaskTypeHistory>, ITaskTypeHistoryService {

        public TaskTypeHistoryService (ITaskTypeHistoryDao taskTypeHistoryDao) : base (taskTypeHistoryDao) {



        }

    }

}
