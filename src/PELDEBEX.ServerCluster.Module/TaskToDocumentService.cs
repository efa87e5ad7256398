/*
 * Binds the generic object service to TaskToDocument records by handing the injected DAO to the
 * base class.
 */
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
    public class TaskToDocumentService : ObjectService<TaskToDocument>, ITaskToDocumentService {

        public TaskToDocumentService (ITaskToDocumentDao taskToDocumentDao) : base (taskToDocumentDao) {

        }

    }

}
