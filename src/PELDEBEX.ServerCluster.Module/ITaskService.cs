/*
 * Declares the WCF contract for tasks, adding bulk completion, reminder lookup and removal, popup
 * dismissal, snoozing and a per-user report to the generic Task service.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;
    using System.ServiceModel;

    [ServiceContract]
    public interface ITaskService : IEntityService<Task, TaskListView>
    {
        [OperationContract]
        IList<TaskListView> MarkAsCompleted(IList<TaskListView> taskListViews);
        [OperationContract]
        IList<Task> GetPendingNotifyTasks(ReminderType reminderType);
        /// <summary>
        /// This member and Snooze lack OperationContract, so WCF does not expose them as service
        /// operations.
        /// </summary>
        IDictionary<String, int> GetTaskStatusReport(Guid userId);
        [OperationContract]
        void RemoveReminder(TaskReminder taskReminder);
        [OperationContract]
        void DismissPopupReminders(IList<Guid> taskIds);
        /// <summary>
        /// Acts on many tasks at once, with one shared snooze duration.
        /// </summary>
        void Snooze(IList<Guid> taskIds, TimeSpan snoozeDuration);
    }
}
