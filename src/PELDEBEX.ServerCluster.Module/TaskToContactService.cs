/*
 * Gives TaskToContact records the generic object service and adds one lookup that filters them by
 * contact id.
 */
using PELDEBEX.ServerCluster.Permission;
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {

    public class TaskToContactService : ObjectService<TaskToContact>, ITaskToContactService {

        public TaskToContactService (ITaskToContactDao taskToContactDao) : base (taskToContactDao) {

        }

        [Transaction (ReadOnly = true)]
        public IList<TaskToContact> LoadAllWithContactId (Guid contactId) {
            // Casts the inherited DAO to the Guid-keyed generic interface to reach its query, then
            // runs it with ToList while the read-only transaction is open; no matches yield an
            // empty list.
            return ((IObjectDao<TaskToContact, Guid>) m_objectDao).GetQuery ().Where (taskToContact => taskToContact.ContactId == contactId).ToList ();
        }

    }

}
