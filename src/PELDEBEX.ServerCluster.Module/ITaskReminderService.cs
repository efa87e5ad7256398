/*
 * Declares the service contract for TaskReminder records, which are saved, updated, fetched or
 * deleted by Guid, and listed in pages.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using PELDEBEX.ServerCluster.Object;

    public interface ITaskReminderService : IObjectService
    {
        TaskReminder Save(TaskReminder taskReminder);

        TaskReminder Load(System.Guid id);

        TaskReminder Get(System.Guid id);

        TaskReminder Update(TaskReminder taskReminder);

        void Delete(TaskReminder taskReminder);

        /// <summary>
        /// Deletes by Guid key alone, without needing a loaded instance.
        /// </summary>
        void Delete(Guid id);

        ListResponse<TaskReminder> LoadAll(PageSortFilter pageSortFilter);
    }
}
