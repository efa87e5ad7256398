/*
 * Declares save, load, update, delete and paged listing for ProjectAutoItem records, on top of the
 * IObjectService contract.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IProjectAutoItemService : IObjectService
    {
        ProjectAutoItem Save(ProjectAutoItem projectAutoItem);

        /// <summary>
        /// Load and Get have the same signature, and the contract does not say how they differ.
        /// </summary>
        ProjectAutoItem Load(Guid id);
        ProjectAutoItem Get(Guid id);
        ProjectAutoItem Update(ProjectAutoItem projectAutoItem);

        void Delete(ProjectAutoItem projectAutoItem);
        void Delete(Guid id);

        ListResponse<ProjectAutoItem> LoadAll(PageSortFilter pageSortFilter);
    }
}
