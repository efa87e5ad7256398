/*
 * Declares the service contract for TaskTemplate records, which are saved, updated, fetched or
 * deleted by Guid, and listed in pages.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Object;

    public interface ITaskTemplateService : IObjectService
    {
        TaskTemplate Save(TaskTemplate taskTemplate);

        TaskTemplate Load(System.Guid id);

        TaskTemplate Get(System.Guid id);

        TaskTemplate Update(TaskTemplate taskTemplate);

        void Delete(TaskTemplate taskTemplate);

        void Delete(Guid id);

        ListResponse<TaskTemplate> LoadAll(PageSortFilter pageSortFilter);

        /// <summary>
        /// Takes a project type Guid and returns a plain IList, not a paged ListResponse.
        /// </summary>
        IList<TaskTemplate> LoadAllByProjectTypeId(Guid projectTypeId);
    }
}
