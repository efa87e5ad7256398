/*
 * Declares the service contract for saving, fetching by Guid, updating, deleting and listing
 * TaskAttachment records.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using PELDEBEX.ServerCluster.Object;

    public interface ITaskAttachmentService : IObjectService
    {
        TaskAttachment Save(TaskAttachment taskAttachment);

        TaskAttachment Load(System.Guid id);

        TaskAttachment Get(System.Guid id);

        TaskAttachment Update(TaskAttachment taskAttachment);

        void Delete(TaskAttachment taskAttachment);

        void Delete(Guid id);

        /// <summary>
        /// Paging, sorting and filtering all come from the single PageSortFilter argument, and
        /// results are wrapped in a ListResponse.
        /// </summary>
        ListResponse<TaskAttachment> LoadAll(PageSortFilter pageSortFilter);
    }
}
