/*
 * Maps HTTP verbs for Task entities onto ITaskService: GET lists or reads one, POST saves, PUT
 * updates and DELETE removes. Beyond forwarding, the only logic is a 404 check.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskController : ControllerBase
    {
        private readonly ITaskService taskService;

        public TaskController(ITaskService taskService)
        {
            this.taskService = taskService;
        }

        /// <summary>
        /// The PageSortFilter is built before the keyword is added, so AddKeywords runs on an
        /// object that already holds scope, filters, sorters and paging. For example,
        /// ?pageSize=10&amp;pageNumber=3 yields page 3 of 10.
        /// </summary>
        [HttpGet]
        public ListResponse<Task> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskService.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// Returns IActionResult rather than Task so that the null case can answer with a 404.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var entity = this.taskService.Get(id);
            if (entity == null)
            {
                return this.NotFound();
            }
            return new JsonResult(entity);
        }

        [HttpPost]
        public Task Post([FromBody] Task value)
        {
            return this.taskService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public Task Put([FromBody] Task value)
        {
            return this.taskService.Update(value);
        }

        /// <summary>
        /// As a void action, a successful call answers with an empty body.
        /// </summary>
        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            this.taskService.Delete(id);
        }
    }
}
