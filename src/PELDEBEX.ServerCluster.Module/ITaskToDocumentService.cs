/*
 * Declares the service contract for TaskToDocument records, which are saved, updated, fetched or
 * deleted by Guid, and listed in pages.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using PELDEBEX.ServerCluster.Object;

    public interface ITaskToDocumentService : IObjectService
    {
        TaskToDocument Save(TaskToDocument taskToDocument);

        TaskToDocument Load(System.Guid id);

        TaskToDocument Get(System.Guid id);

        TaskToDocument Update(TaskToDocument taskToDocument);

        void Delete(TaskToDocument taskToDocument);

        /// <summary>
        /// Deletes by Guid key alone, without needing a loaded instance.
        /// </summary>
        void Delete(Guid id);

        ListResponse<TaskToDocument> LoadAll(PageSortFilter pageSortFilter);
    }
}
