/*
 * Sends task messages over the cluster's messaging layer. It tags them as Task messages, reports
 * the contacts and companies a task is linked to, and can broadcast a task status change to a
 * server named "NotifyClients". Queueing and permission handling come from the inherited
 * EntityMessageService, built from the permission service and the sharing map DAO passed to the
 * constructor.
 */
namespace PELDEBEX.ServerCluster.Module
{ 
    public class TaskMessageService : PELDEBEX.ServerCluster.Entity.EntityMessageService<PELDEBEX.ServerCluster.Module.Task, PELDEBEX.ServerCluster.Module.TaskListView, PELDEBEX.ServerCluster.Module.TaskMessage>, PELDEBEX.ServerCluster.Module.ITaskMessageService, PELDEBEX.ServerCluster.Entity.IEntityMessageService<PELDEBEX.ServerCluster.Module.Task, PELDEBEX.ServerCluster.Module.TaskListView>
    {
        /// <summary>
        /// Inherited message-service code reads this override, so every message this service
        /// produces carries the Task type.
        /// </summary>
        protected override PELDEBEX.ServerCluster.Core.MessageType MessageType
        {
            get
            {
                return PELDEBEX.ServerCluster.Core.MessageType.Task;
            }
        }
        public TaskMessageService(PELDEBEX.ServerCluster.Permission.IPermissionService permissionService, PELDEBEX.ServerCluster.Permission.IPrincipalSharingMapDao principalSharingMapDao) : 
                base(permissionService, principalSharingMapDao)
        {
        }
        /// <summary>
        /// Turns a task's linked contacts and companies into plain Entity references: contacts
        /// first, then companies, each with its type and id. A task with two contacts and one
        /// company yields three entries in that order, and a task with neither yields an empty
        /// list.
        /// </summary>
        protected override System.Collections.Generic.IList<PELDEBEX.ServerCluster.Object.Entity> GetRelatedEntities(PELDEBEX.ServerCluster.Module.Task entity)
        {
            System.Collections.Generic.IList<PELDEBEX.ServerCluster.Object.Entity> relatedEntities = new System.Collections.Generic.List<PELDEBEX.ServerCluster.Object.Entity>();
            foreach (PELDEBEX.ServerCluster.Entity.EntityView contact in entity.Contacts)
            {
                PELDEBEX.ServerCluster.Object.Entity relatedEntity = new PELDEBEX.ServerCluster.Object.Entity(PELDEBEX.ServerCluster.Object.EntityType.Contact, contact.Id);
                relatedEntities.Add(relatedEntity);
            }
            foreach (PELDEBEX.ServerCluster.Entity.EntityView company in entity.Companies)
            {
                PELDEBEX.ServerCluster.Object.Entity relatedEntity = new PELDEBEX.ServerCluster.Object.Entity(PELDEBEX.ServerCluster.Object.EntityType.Company, company.Id);
                relatedEntities.Add(relatedEntity);
            }

            return relatedEntities;
        }
        /// <summary>
        /// Packs the task's list view and its status before the change into a
        /// TaskStatusChangedMessage. It then sends it as a TaskStatusChanged message to the
        /// "NotifyClients" server through the queue named by the inherited MessageServerMsmqName.
        /// </summary>
        public void OnTaskStatusChanged(PELDEBEX.ServerCluster.Module.TaskListView taskListView, PELDEBEX.ServerCluster.Module.TaskStatus previousStatus)
        {
            PELDEBEX.ServerCluster.Core.MessageType messageType = PELDEBEX.ServerCluster.Core.MessageType.TaskStatusChanged;
            PELDEBEX.ServerCluster.Module.TaskStatusChangedMessage message = new PELDEBEX.ServerCluster.Module.TaskStatusChangedMessage();
            message.ListView = taskListView;
            message.PreviousStatus = previousStatus;
            string serverName = "NotifyClients";
            PELDEBEX.ServerCluster.Message.Delegate.MessageEventArgs messageEventArgs = new PELDEBEX.ServerCluster.Message.Delegate.MessageEventArgs(messageType, message);
            // The recipient list is created empty, and no user ids are added before the message is
            // sent.
            messageEventArgs.ToUserIds = new System.Collections.Generic.List<System.Guid>();

            PELDEBEX.ServerCluster.Message.Delegate.ProcessMessage.SendMessage(MessageServerMsmqName, serverName, messageEventArgs);
        }
    }
}
