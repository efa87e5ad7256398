/*
 * Binds the generic history service to TaskTrackingHistory records. All behaviour comes from the
 * base class, which receives the constructor's DAO.
 */
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Entity;

using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Module {

    public class TaskTrackingHistoryService : ObjectHistoryService<TaskTrackingHistory>, ITaskTrackingHistoryService {

        public TaskTrackingHistoryService (ITaskTrackingHistoryDao taskTrackingHistoryDao) : base (taskTrackingHistoryDao) {



        }

    }

}
