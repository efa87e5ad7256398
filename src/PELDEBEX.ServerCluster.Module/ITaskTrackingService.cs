/*
 * Declares the service contract for TaskTracking records, which are saved, updated, fetched or
 * deleted by Guid, and listed in pages.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using PELDEBEX.ServerCluster.Object;

    public interface ITaskTrackingService : IObjectService
    {
        TaskTracking Save(TaskTracking taskTracking);

        TaskTracking Load(System.Guid id);

        TaskTracking Get(System.Guid id);

        TaskTracking Update(TaskTracking taskTracking);

        void Delete(TaskTracking taskTracking);

        /// <summary>
        /// Deletes by Guid key alone, without needing a loaded instance.
        /// </summary>
        void Delete(Guid id);

        ListResponse<TaskTracking> LoadAll(PageSortFilter pageSortFilter);
    }
}
