/*
 * Declares the service contract for TaskToContact records, which are saved, updated, fetched or
 * deleted by Guid, and listed in pages.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Object;

    public interface ITaskToContactService : IObjectService
    {
        TaskToContact Save(TaskToContact taskToContact);

        TaskToContact Load(System.Guid id);

        TaskToContact Get(System.Guid id);

        TaskToContact Update(TaskToContact taskToContact);

        void Delete(TaskToContact taskToContact);

        void Delete(Guid id);

        ListResponse<TaskToContact> LoadAll(PageSortFilter pageSortFilter);

        /// <summary>
        /// Takes a contact Guid and returns a plain IList, with no paging, unlike LoadAll.
        /// </summary>
        IList<TaskToContact> LoadAllWithContactId(Guid contactId);
    }
}
