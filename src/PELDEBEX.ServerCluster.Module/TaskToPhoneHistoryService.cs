/*
 * Binds the generic history service to TaskToPhoneHistory records. All behaviour comes from the
 * base class, which receives the constructor's DAO.
 */
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Entity;

using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Module {

    public class TaskToPhoneHistoryService : ObjectHistoryService<TaskToPhoneHistory>, ITaskToPhoneHistoryService {

        public TaskToPhoneHistoryService (ITaskToPhoneHistoryDao taskToPhoneHistoryDao) : base (taskToPhoneHistoryDao) {



        }

    }

}
