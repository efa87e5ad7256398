/*
 * Lists TaskStatus entries only. A PageSortFilter built from the scope, filter, sort, keyword and
 * paging query values is forwarded to ITaskStatusService.LoadAll.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskStatusController : ControllerBase
    {
        private readonly ITaskStatusService taskStatusService;

        public TaskStatusController(ITaskStatusService taskStatusService)
        {
            this.taskStatusService = taskStatusService;
        }

        /// <summary>
        /// The keyword is added after construction, apart from the filters list that binds from the
        /// "filter" key.
        /// </summary>
        [HttpGet]
        public ListResponse<TaskStatus> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskStatusService.LoadAll(pageSortFilter);
        }
    }
}
