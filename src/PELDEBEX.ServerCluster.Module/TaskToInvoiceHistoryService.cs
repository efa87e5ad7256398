/*
 * Binds the generic history service to TaskToInvoiceHistory records. All behaviour is inherited,
 * and the constructor only passes its DAO to the base class.
 */
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Entity;

using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Module {

    public class TaskToInvoiceHistoryService : ObjectHistoryService<TaskToInvoiceHistory>, ITaskToInvoiceHistoryService {

        public TaskToInvoiceHistoryService (ITaskToInvoiceHistoryDao taskToInvoiceHistoryDao) : base (taskToInvoiceHistoryDao) {



        }

    }

}
