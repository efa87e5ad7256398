/*
 * Provides only a listing of TaskType entries, passing query-built paging, sorting, filtering and
 * keyword data to ITaskTypeService.LoadAll.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskTypeController : ControllerBase
    {
        private readonly ITaskTypeService taskTypeService;

        public TaskTypeController(ITaskTypeService taskTypeService)
        {
            this.taskTypeService = taskTypeService;
        }

        /// <summary>
        /// A bare GET asks for page 1 of 25 in Scope.Data.
        /// </summary>
        [HttpGet]
        public ListResponse<TaskType> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskTypeService.LoadAll(pageSortFilter);
        }
    }
}
