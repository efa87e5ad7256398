/*
 * Declares the service contract for TaskToCompany records, which are saved, updated, fetched or
 * deleted by Guid, and listed in pages.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Object;

    public interface ITaskToCompanyService : IObjectService
    {
        TaskToCompany Save(TaskToCompany taskToCompany);

        TaskToCompany Load(System.Guid id);

        TaskToCompany Get(System.Guid id);

        TaskToCompany Update(TaskToCompany taskToCompany);

        void Delete(TaskToCompany taskToCompany);

        void Delete(Guid id);

        ListResponse<TaskToCompany> LoadAll(PageSortFilter pageSortFilter);

        /// <summary>
        /// Takes a company Guid and returns a plain IList, with no paging, unlike LoadAll.
        /// </summary>
        IList<TaskToCompany> LoadAllWithCompanyId(Guid companyId);
    }
}
