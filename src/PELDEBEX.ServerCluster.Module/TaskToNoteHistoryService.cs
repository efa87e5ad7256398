/*
 * Binds the generic history service to TaskToNoteHistory records. All behaviour comes from the
 * base class, which receives the constructor's DAO.
 */
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Entity;

using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Module {

    public class TaskToNoteHistoryService : ObjectHistoryService<TaskToNoteHistory>, ITaskToNoteHistoryService {

        public TaskToNoteHistoryService (ITaskToNoteHistoryDao taskToNoteHistoryDao) : base (taskToNoteHistoryDao) {



        }

    }

}
