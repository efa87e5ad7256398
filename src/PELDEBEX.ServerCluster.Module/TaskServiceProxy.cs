/*
 * Wraps a task service and publishes messages around its changes. Save stores the task, then
 * reports it to the relation message service as linked to its opportunity, note and phone. Update
 * and MarkAsCompleted capture each task's status before the change, so they can publish a
 * status-change message when the status Id differs afterwards. The remaining task methods forward
 * to m_entityService and publish nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Module
{
	public class TaskServiceProxy : EntityServiceProxy<Task, TaskListView, ITaskService, ITaskMessageService>, ITaskService
    {
        readonly IRelationMessageService m_relationMessageService = null;
        public TaskServiceProxy(ITaskService taskService, ITaskMessageService taskMessageService, IRelationMessageService relationMessageService) : base(taskService, taskMessageService)
        {
            this.m_relationMessageService = relationMessageService;
        }	

		/// <summary>
		/// Three relation messages go out, one each for the opportunity, note and phone Ids that
		/// the saved task carries. Each message carries a one-item list holding the new task's Id.
		/// </summary>
		public override Task Save(Task task)
		{
			Task newTask = base.Save(task);
			List<Guid> taskIds = new List<Guid>();
			taskIds.Add(newTask.Id);

			Guid opportunityId = newTask.OpportunityId;
			this.m_relationMessageService.OnSaved(new Object.Entity(EntityType.Opportunity, opportunityId), ItemType.Task, taskIds);

			Guid contactId = newTask.NoteId;
			this.m_relationMessageService.OnSaved(new Object.Entity(EntityType.Note, contactId), ItemType.Task, taskIds);

			Guid companyId = newTask.PhoneId;
			this.m_relationMessageService.OnSaved(new Object.Entity(EntityType.Phone, companyId), ItemType.Task, taskIds);

			return newTask;
		}

		public override Task Update(Task entity)
		{
			// The stored task must be read before base.Update runs, or it would already hold the
			// new status and no change would be seen.
			Task oldTask = this.m_entityService.Get(entity.Id);

			Task newTask = base.Update(entity);
			// Statuses are compared by Id, so a different instance with the same Id is not a
			// change.
			if (oldTask.Status.Id != newTask.Status.Id)
			{
	            this.m_entityMessageService.OnTaskStatusChanged(this.GetListView(newTask), oldTask.Status);
			}
			return newTask;
		}

        public IList<TaskListView> MarkAsCompleted(IList<TaskListView> taskListViews)
        {
            // Statuses are snapshotted before the bulk update. ToDictionary throws if two views
            // share an Id.
            IDictionary<Guid, TaskStatus> oldTasks = taskListViews.ToDictionary(e => e.Id, e => e.Status);
            IList<TaskListView> tasks = this.m_entityService.MarkAsCompleted(taskListViews);
            foreach (TaskListView task in tasks) 
            { 
	            this.m_entityMessageService.OnUpdated(task);

	            // TryGetValue skips returned tasks that were not in the input, so only known old
	            // statuses are compared.
	            if (oldTasks.TryGetValue(task.Id, out TaskStatus oldStatus) && oldStatus.Id != task.Status.Id) 
	            { 
	                this.m_entityMessageService.OnTaskStatusChanged(task, oldTasks[task.Id]); 
	            }
            }
            return tasks;
        }

        public IList<Task> GetPendingNotifyTasks(ReminderType reminderType)
        {
			return this.m_entityService.GetPendingNotifyTasks(reminderType);
        }

		public IDictionary<string, int> GetTaskStatusReport(Guid userId)
		{
			return this.m_entityService.GetTaskStatusReport(userId);
		}
		public void RemoveReminder(TaskReminder taskReminder)
		{
			this.m_entityService.RemoveReminder(taskReminder);
		}

		public void DismissPopupReminders(IList<Guid> taskIds)
		{
			this.m_entityService.DismissPopupReminders(taskIds);
		}

		public void Snooze(IList<Guid> taskIds, TimeSpan snoozeDuration)
		{
			this.m_entityService.Snooze(taskIds, snoozeDuration);
		}
    }
}
