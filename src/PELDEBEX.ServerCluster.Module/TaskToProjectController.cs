/*
 * Connects HTTP requests for TaskToProject records to ITaskToProjectService. The list action
 * builds a PageSortFilter from the query, the id actions pass the GUID, and POST and PUT pass the
 * deserialized body, with each returning the service result.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskToProjectController : ControllerBase
    {
        private readonly ITaskToProjectService taskToProjectService;

        public TaskToProjectController(ITaskToProjectService taskToProjectService)
        {
            this.taskToProjectService = taskToProjectService;
        }

        /// <summary>
        /// With no query values, this asks LoadAll for page 1 of 25 in Scope.Data;
        /// ?pageNumber=2&amp;pageSize=20 would ask for page 2 of 20 instead.
        /// </summary>
        [HttpGet]
        public ListResponse<TaskToProject> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskToProjectService.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// The guid constraint filters out malformed ids before the call, and a null entity is
        /// turned into a 404.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var entity = this.taskToProjectService.Get(id);
            if (entity == null)
            {
                return this.NotFound();
            }
            return new JsonResult(entity);
        }

        [HttpPost]
        public TaskToProject Post([FromBody] TaskToProject value)
        {
            return this.taskToProjectService.Save(value);
        }

        /// <summary>
        /// The route id is not bound here, so Update works from the body alone.
        /// </summary>
        [HttpPut("{id:guid}")]
        public TaskToProject Put([FromBody] TaskToProject value)
        {
            return this.taskToProjectService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            this.taskToProjectService.Delete(id);
        }
    }
}
