/*
 * Declares the service contract for TaskToProject records, which are saved, updated, fetched or
 * deleted by Guid, and listed in pages.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using PELDEBEX.ServerCluster.Object;

    public interface ITaskToProjectService : IObjectService
    {
        TaskToProject Save(TaskToProject taskToProject);

        TaskToProject Load(System.Guid id);

        TaskToProject Get(System.Guid id);

        TaskToProject Update(TaskToProject taskToProject);

        void Delete(TaskToProject taskToProject);

        /// <summary>
        /// Deletes by Guid key alone, without needing a loaded instance.
        /// </summary>
        void Delete(Guid id);

        ListResponse<TaskToProject> LoadAll(PageSortFilter pageSortFilter);
    }
}
