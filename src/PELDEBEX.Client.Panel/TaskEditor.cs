/*
 * Builds the task editor's view model, either as a new task prefilled from creation arguments or
 * as an existing task loaded from the server by id. It also offers a static helper that starts a
 * linked note, opportunity or calendar item from a task list entry. Both view-model paths pass the
 * shared priority, status and type lists held in TaskGlobal, which TaskGlobalModule loads and
 * refreshes. Both paths also set EnableAssign from the task-assignment client feature flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Calendar.Editor.EventArgs;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Opportunity.EventArgs;
using PELDEBEX.Client.Framework.Task;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    [Module("Task.Modules.Editor")]
    public class TaskEditor : BaseEditor<ShowTask, FrmTask, TaskViewModel, Task, CreateTaskEventArgs>
    {
        #region Logger

        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType!);

        #endregion

        #region Properties

        public override string EntityName => ItemName.Task;

        public override ItemType ItemType => ItemType.Task;

        protected override ItemListConfig ItemListConfig => ItemList.Task;

        #endregion

        #region Ctors

        #endregion

        #region Methods

		public override TaskViewModel OnCreatingViewModel(CreateTaskEventArgs createEventArgs)
		{
			// Each default is the single entry flagged IsDefault: it is null when no entry is
			// flagged, and SingleOrDefault throws InvalidOperationException when more than one
			// entry is flagged.
			var task = new Task
			{
				Subject = createEventArgs.Title,
				Priority = TaskGlobal.TaskPriorities.SingleOrDefault(n => n.IsDefault),
				Status = TaskGlobal.TaskStatuses.SingleOrDefault(n => n.IsDefault),
				Type = TaskGlobal.TaskTypes.SingleOrDefault(n => n.IsDefault),

				OpportunityId = createEventArgs.OpportunityId,
				DocumentId = createEventArgs.DocumentId,
				NoteId = createEventArgs.NoteId,
                PhoneId = createEventArgs.PhoneId,
			};

			// Each linked entity is resolved through CommonDB, and entities it cannot resolve are
			// skipped. Only contact, company and project entities are copied onto the task; other
			// entity types are ignored.
			foreach (var entity in createEventArgs.Entities)
			{
                var businessEntity = CommonDB.GetEntityItem(entity);
                if (null != businessEntity)
                {
                    if (entity.EntityType == EntityType.Contact)
                    {
                        // The resolved item is cast to ContactItem to read first and last names,
                        // so for contacts the lookup must return that type or the cast throws.
                        task.Contacts.Add(new ContactView { Id = entity.Id, FirstName = ((ContactItem)businessEntity).FirstName, LastName = ((ContactItem)businessEntity).LastName });
                    }
                    else if (entity.EntityType == EntityType.Company)
                    {
                        task.Companies.Add(new CompanyView { Id = entity.Id, Name = businessEntity.Name });
                    }
                    else if (entity.EntityType == EntityType.Project)
                    { 
                        task.Projects.Add(new EntityView { Id = entity.Id, Name = businessEntity.Name });
                    }
                }
			}

			var currentTime = DateTime.Now;
			// The start is the current local time rounded down to the whole hour and then
			// converted to UTC. For example, a local time of 14:37 becomes 14:00 local before
			// conversion, and the end is set one hour after that.
			task.StartDate = ((currentTime.Date + TimeSpan.FromHours(currentTime.Hour)).ToUniversalTime());
			task.EndDate = task.StartDate.AddHours(1);
            task.CreatedBy = Global.Global.LoginUserId;

            // At most one attachment is copied, and only when the creation arguments carry one;
            // otherwise Attachments keeps whatever value Task gives it by default.
            if (createEventArgs.TaskAttachment != null)
			{
				task.Attachments = new List<TaskAttachment>()
				{
					new TaskAttachment
					{
						AttachmentName = createEventArgs.TaskAttachment.AttachmentName,
						BinaryFileId = createEventArgs.TaskAttachment.BinaryFileId
					}
				};
            }

			task.Description = createEventArgs.Description;

			return new TaskViewModel(task, TaskGlobal.TaskPriorities, TaskGlobal.TaskStatuses, TaskGlobal.TaskTypes){ EnableAssign = Global.Global.IsEnabled(ClientFeatureType.TaskAssignmentEnabled) };
        }

        public override TaskViewModel OnEditViewModel(IdEventArgs idEventArgs)
        {
	        // Editing always fetches the task from the server's task store by id rather than
	        // reusing any in-memory copy.
	        var task = ServerProvider.Server.TaskDB.Get(idEventArgs.Id);
			return new TaskViewModel(task, TaskGlobal.TaskPriorities, TaskGlobal.TaskStatuses, TaskGlobal.TaskTypes) { EnableAssign = Global.Global.IsEnabled(ClientFeatureType.TaskAssignmentEnabled) };
        }

		#endregion

		#region Helper Methods

		/// <summary>
		/// Exceptions are logged and swallowed, so the caller gets no failure signal. The userId
		/// parameter defaults to Guid.Empty and is read only in the calendar case.
		/// </summary>
		public static void CreateItem(TaskListView taskListView, LinkedItemType itemType, IList<Entity> linkedEntities, Guid userId = new Guid())
		{
            try
            {
                // The task editor's primary module owns the note and calendar actions, while the
                // opportunity action is owned by the main form instead.
                var primaryModule = ModuleInfoCollection.InstanceOf()[ModuleName.TASK_EDITOR].PrimaryModule;
                var subject = taskListView.Subject;
                switch (itemType)
                {
                    case LinkedItemType.Note:
                        //create note
                        linkedEntities.Add(new Entity { EntityType = EntityType.Task, Id = taskListView.Id });
                        Actions.PerformAction(ActionName.NOTE_EDITOR, ActionName.CREATE_NOTE, primaryModule, new CreateEntityEventArgs(ItemName.Note  + " - " + subject, linkedEntities));
                        break;
                    case LinkedItemType.Opportunity:
                        // The opportunity is linked back to the task through TaskId instead of
                        // through the entity list.
                        Actions.PerformAction(ActionName.OPPORTUNITY_EDITOR, ActionName.CREATE_OPPORTUNITY, Global.Global.FrmMain, new CreateOpportunityEventArgs(ItemName.Opportunity + " - " + subject, linkedEntities) {TaskId = taskListView.Id });
                        break;
                    case LinkedItemType.Calendar:
                        // The calendar title begins with a localized prefix followed by the task
                        // subject.
                        string title = LanguageService.GetString(PredefinedCodeKeys.NewRecord_Document) + " - " + subject;
                        Actions.PerformAction(ActionName.CALENDAR_EDITOR, ActionName.COMPOSE_NEW_TASK_APPOINTMENT, primaryModule, new ComposeNewTaskAppointmentArgs(title, linkedEntities, taskListView.Id, userId));
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, Strings.GetAndCreateTaskFailedError);
            }
        }

		#endregion
    }
}
