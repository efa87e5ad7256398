/*
 * Declares save, load, update, delete and paged listing for ProjectAutoItemToType records, on top
 * of IObjectService.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IProjectAutoItemToTypeService : IObjectService
    {
        ProjectAutoItemToType Save(ProjectAutoItemToType projectAutoItemToType);

        ProjectAutoItemToType Load(Guid id);
        ProjectAutoItemToType Get(Guid id);
        ProjectAutoItemToType Update(ProjectAutoItemToType projectAutoItemToType);

        /// <summary>
        /// Records can be deleted either by passing the object or by passing its id alone.
        /// </summary>
        void Delete(ProjectAutoItemToType projectAutoItemToType);
        void Delete(Guid id);

        /// <summary>
        /// The results come back in a ListResponse, shaped by the paging, sorting and filtering in
        /// the PageSortFilter.
        /// </summary>
        ListResponse<ProjectAutoItemToType> LoadAll(PageSortFilter pageSortFilter);
    }
}
