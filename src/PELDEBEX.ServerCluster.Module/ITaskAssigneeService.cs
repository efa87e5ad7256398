/*
 * Declares the service contract for TaskAssignee records, which are saved, updated, fetched or
 * deleted by Guid, and listed in pages.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using PELDEBEX.ServerCluster.Object;

    public interface ITaskAssigneeService : IObjectService
    {
        TaskAssignee Save(TaskAssignee taskAssignee);

        TaskAssignee Load(System.Guid id);

        TaskAssignee Get(System.Guid id);

        TaskAssignee Update(TaskAssignee taskAssignee);

        void Delete(TaskAssignee taskAssignee);

        /// <summary>
        /// Deletes by Guid key alone, without needing a loaded instance.
        /// </summary>
        void Delete(Guid id);

        ListResponse<TaskAssignee> LoadAll(PageSortFilter pageSortFilter);
    }
}
