/*
 * Binds the generic history service to TaskToDocumentHistory records. All behaviour comes from the
 * base class, which receives the constructor's DAO.
 */
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Entity;

using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Module {

    public class TaskToDocumentHistoryService : ObjectHistoryService<TaskToDocumentHistory>, ITaskToDocumentHistoryService {

        public TaskToDocumentHistoryService (ITaskToDocumentHistoryDao taskToDocumentHistoryDao) : base (taskToDocumentHistoryDao) {

        }

    }

}
