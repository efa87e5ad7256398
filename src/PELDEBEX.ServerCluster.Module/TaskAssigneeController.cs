/*
 * Exposes TaskAssignee records over HTTP by turning each request into one call on the injected
 * ITaskAssigneeService and returning what it gives back. The controller holds no state besides
 * that service.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskAssigneeController : ControllerBase
    {
        private readonly ITaskAssigneeService taskAssigneeService;

        public TaskAssigneeController(ITaskAssigneeService taskAssigneeService)
        {
            this.taskAssigneeService = taskAssigneeService;
        }

        /// <summary>
        /// Query values are packed into a PageSortFilter. With only ?keyword=smith given, the
        /// filter gets Scope.Data, the bound filter and sort lists, page size 25 and page 1, and
        /// then AddKeywords("smith") runs on the built filter.
        /// </summary>
        [HttpGet]
        public ListResponse<TaskAssignee> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskAssigneeService.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// The guid route constraint stops a non-GUID id from reaching this action, and a null from
        /// the service becomes a 404.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var entity = this.taskAssigneeService.Get(id);
            if (entity == null)
            {
                return this.NotFound();
            }
            return new JsonResult(entity);
        }

        [HttpPost]
        public TaskAssignee Post([FromBody] TaskAssignee value)
        {
            return this.taskAssigneeService.Save(value);
        }

        /// <summary>
        /// The method takes only the body, so the id in the route is not passed on to Update.
        /// </summary>
        [HttpPut("{id:guid}")]
        public TaskAssignee Put([FromBody] TaskAssignee value)
        {
            return this.taskAssigneeService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            this.taskAssigneeService.Delete(id);
        }
    }
}
