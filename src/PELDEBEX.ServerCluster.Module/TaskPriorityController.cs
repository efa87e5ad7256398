/*
 * Offers only a paged, sorted and filtered list of TaskPriority entries. The query values are
 * built into a PageSortFilter and passed to ITaskPriorityService.LoadAll, and there are no
 * single-read or write actions.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskPriorityController : ControllerBase
    {
        private readonly ITaskPriorityService taskPriorityService;

        public TaskPriorityController(ITaskPriorityService taskPriorityService)
        {
            this.taskPriorityService = taskPriorityService;
        }

        /// <summary>
        /// Paging values left out of the query fall back to page 1 with 25 entries, in Scope.Data.
        /// </summary>
        [HttpGet]
        public ListResponse<TaskPriority> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskPriorityService.LoadAll(pageSortFilter);
        }
    }
}
