/*
 * Gives HTTP access to TaskTracking records, with each action delegating once to
 * ITaskTrackingService. The single-read action checks for null and answers with a 404; the others
 * return the service result directly.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskTrackingController : ControllerBase
    {
        private readonly ITaskTrackingService taskTrackingService;

        public TaskTrackingController(ITaskTrackingService taskTrackingService)
        {
            this.taskTrackingService = taskTrackingService;
        }

        /// <summary>
        /// The keyword is applied through AddKeywords after the PageSortFilter is built.
        /// ?keyword=late&amp;pageSize=15 gives Scope.Data, size 15 and page 1, with "late" added.
        /// </summary>
        [HttpGet]
        public ListResponse<TaskTracking> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskTrackingService.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// A non-GUID id fails the route constraint, and a GUID that the service does not find
        /// returns NotFound.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var entity = this.taskTrackingService.Get(id);
            if (entity == null)
            {
                return this.NotFound();
            }
            return new JsonResult(entity);
        }

        [HttpPost]
        public TaskTracking Post([FromBody] TaskTracking value)
        {
            return this.taskTrackingService.Save(value);
        }

        /// <summary>
        /// Only the body reaches Update, and the route id is not passed on.
        /// </summary>
        [HttpPut("{id:guid}")]
        public TaskTracking Put([FromBody] TaskTracking value)
        {
            return this.taskTrackingService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            this.taskTrackingService.Delete(id);
        }
    }
}
