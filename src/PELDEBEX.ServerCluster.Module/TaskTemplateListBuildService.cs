/*
 * Turns a task template list into saved tasks. It makes one task for each template and each parent
 * entity, filling in dates, subject and description from that parent's data. It also copies
 * assignees, reminders, attachments and related entities, links the parent, and saves each task
 * through the task service. Everything runs in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Module
{
    public class TaskTemplateListBuildService : ITaskTemplateListBuildService
    {
        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);

        private readonly ITaskTemplateListService _taskTemplateListService;
        private readonly ITaskStatusService _taskStatusService;
        private readonly ITaskPriorityService _taskPriorityService;
        private readonly ITaskTypeService _taskTypeService;
        private readonly ITaskService _taskService;
        private readonly IObjectDataService _objectDataService;
      
        public TaskTemplateListBuildService(
            ITaskTemplateListService taskTemplateListService,
            ITaskStatusService taskStatusService,
            ITaskPriorityService taskPriorityService,
            ITaskTypeService taskTypeService,
            ITaskService taskService,
            IObjectDataService objectDataService
        )
        {
            _taskTemplateListService = taskTemplateListService;
            _taskStatusService = taskStatusService;
            _taskPriorityService = taskPriorityService;
            _taskTypeService = taskTypeService;
            _taskService = taskService;
            _objectDataService = objectDataService;
        }

        /// <summary>
        /// Runs as one transaction at repeatable-read isolation, so the lookups and every Save
        /// share it. Returns the saved tasks in creation order.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public IList<Task> CreateTasks(Guid taskTemplateListId, EntityType parentEntityType, IList<Guid> parentEntityIds)
        {
            var taskTemplateList = _taskTemplateListService.Get(taskTemplateListId);
            // An unknown template list id gives an empty list, not an exception.
            if (taskTemplateList == null)
            {
                return new List<Task>();
            }

            // Statuses, priorities and types are loaded once with a default filter and reused for
            // every task built below.
            var taskStatuses = _taskStatusService.LoadAll(new PageSortFilter());
            var taskPriorities = _taskPriorityService.LoadAll(new PageSortFilter());
            var taskTypes = _taskTypeService.LoadAll(new PageSortFilter());

            IList<Task> tasks = new List<Task>();
            // Builds one task per template per parent. For example, 3 templates and 2 parent ids
            // give 6 tasks, with both parents handled for the first template before the second
            // template starts.
            foreach (TaskTemplate taskTemplate in taskTemplateList.TaskTemplates)
            {
                foreach (var parentEntityId in parentEntityIds)
                {
                    // Immediately uses the current UTC time. DaysAfter adds StartDateDaysAfter
                    // days, so 3 gives now plus 3 days. Any other type uses the fixed StartDate,
                    // or DateTime.MinValue if it is null. The time is read again for each task, so
                    // tasks in one call can differ slightly.
                    DateTime startDate;
                    if (taskTemplate.StartDateType == TaskTemplateDateType.Immediately)
                    {
                        startDate = DateTime.UtcNow;
                    }
                    else if (taskTemplate.StartDateType == TaskTemplateDateType.DaysAfter)
                    {
                        startDate = DateTime.UtcNow.AddDays(taskTemplate.StartDateDaysAfter);
                    }
                    else
                    {
                        startDate = taskTemplate.StartDate ?? DateTime.MinValue;
                    }

                    // Same rules as the start date, using the End fields.
                    DateTime endDate;
                    if (taskTemplate.EndDateType == TaskTemplateDateType.Immediately)
                    {
                        endDate = DateTime.UtcNow;
                    }
                    else if (taskTemplate.EndDateType == TaskTemplateDateType.DaysAfter)
                    {
                        endDate = DateTime.UtcNow.AddDays(taskTemplate.EndDateDaysAfter);
                    }
                    else
                    {
                        endDate = taskTemplate.EndDate ?? DateTime.MinValue;
                    }

                    // Each tag in the subject is filled with the parent entity's data for that tag
                    // key. A null value becomes an empty string. If the lookup fails, the error is
                    // logged and the key itself is used, so one bad tag does not stop the rest.
                    string subject;
                    try
                    {
                        subject = StringUtils.FormatString(taskTemplate.Subject,
                            input =>
                            {
                                try
                                {
                                    return _objectDataService.GetData(parentEntityType, parentEntityId, input)?.ToString() ?? "";
                                }
                                catch (Exception e)
                                {
                                    _logger.LogError(e, $"Cannot resolve [rel.{input}] tag for [{parentEntityType}] with ID = [{parentEntityId}]");
                                    return input;
                                }
                            }
                        );
                    }
                    catch (Exception e)
                    {
                        _logger.LogError(e, "Cannot resolve tag for task subject: " + taskTemplate.Subject);
                        subject = taskTemplate.Subject;
                    }

                    // Resolves tags in the same way as the subject, with the same fallbacks.
                    string description;
                    try
                    {
                        description = StringUtils.FormatString(taskTemplate.Description,
                            input =>
                            {
                                try
                                {
                                    return _objectDataService.GetData(parentEntityType, parentEntityId, input)?.ToString() ?? "";
                                }
                                catch (Exception e)
                                {
                                    _logger.LogError(e, $"Cannot resolve [rel.{input}] tag for [{parentEntityType}] with ID = [{parentEntityId}]");
                                    return input;
                                }
                            }
                        );
                    }
                    catch (Exception e)
                    {
                        _logger.LogError(e, "Cannot resolve tag for task description: " + taskTemplate.Description);
                        description = taskTemplate.Description;
                    }

                    // Status, priority and type are matched by id against the preloaded lists. No
                    // match gives null, and more than one match makes SingleOrDefault throw. The
                    // template's Status, Priority and Type are read for their Id, so they must be
                    // set. The owner comes from the Requester-Id context header. Assignees are
                    // deep-copied through a JSON round trip, so the task does not share the
                    // template's objects.
                    var task = new Task
                    {
                        Subject = subject,
                        Description = description,
                        StartDate = startDate,
                        EndDate = endDate,
                        PercentComplete = taskTemplate.PercentComplete,

                        Status = taskStatuses.Data.SingleOrDefault(e => e.Id == taskTemplate.Status.Id),
                        Priority = taskPriorities.Data.SingleOrDefault(e => e.Id == taskTemplate.Priority.Id),
                        Type = taskTypes.Data.SingleOrDefault(e => e.Id == taskTemplate.Type.Id),

                        OwnerId = ContextHeader.GetHeader<Guid>("Requester-Id"),

                        Assignees = taskTemplate.Assignees.ToJson().FromJson<IList<TaskAssignee>>()
                    };
                    // The copied assignees keep no ids from the template.
                    foreach (var assignee in task.Assignees)
                    {
                        assignee.Id = Guid.Empty;
                    }

                    // Each reminder set on the template becomes one reminder of its kind, so a
                    // task gets at most two.
                    if (taskTemplate.EmailReminder != null)
                    {
                        task.Reminders.Add(new TaskReminder
                        {
                            TimeBeforeStart = taskTemplate.EmailReminder.TimeBeforeStart,
                            Type = ReminderType.Email
                        });
                    }

                    if (taskTemplate.PopupReminder != null)
                    {
                        task.Reminders.Add(new TaskReminder
                        {
                            TimeBeforeStart = taskTemplate.PopupReminder.TimeBeforeStart,
                            Type = ReminderType.Popup
                        });
                    }

                    // Attachments are copied through JSON and their ids cleared, like the
                    // assignees.
                    task.Attachments = taskTemplate.Attachments.ToJson().FromJson<IList<TaskAttachment>>();
                    foreach (var attachment in task.Attachments)
                    {
                        attachment.Id = Guid.Empty;
                    }

                    // Related entities are sorted into lists by type. Types other than company,
                    // contact and project are skipped, and the template's own objects are added
                    // rather than copies.
                    foreach (var related in taskTemplate.RelatedEntities)
                    {
                        if (related.Type == EntityType.Company) task.Companies.Add(related);
                        if (related.Type == EntityType.Contact) task.Contacts.Add(related);
                        if (related.Type == EntityType.Project) task.Projects.Add(related);
                    }

                    // The parent is linked as a contact, company or project to match its type. For
                    // any other parent type the task gets no link to it.
                    if (parentEntityType == EntityType.Contact)
                    {
                        task.Contacts.Add(new EntityView { Type = parentEntityType, Id = parentEntityId });
                    }
                    else if (parentEntityType == EntityType.Company)
                    {
                        task.Companies.Add(new EntityView { Type = parentEntityType, Id = parentEntityId });
                    }
                    else if (parentEntityType == EntityType.Project)
                    {
                        task.Projects.Add(new EntityView { Type = parentEntityType, Id = parentEntityId });
                    }

                    // The result returned by Save is collected, not the object built above.
                    tasks.Add(_taskService.Save(task));
                }
            }

            return tasks;
        }
    }
}
