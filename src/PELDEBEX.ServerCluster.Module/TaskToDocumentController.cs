/*
 * Lets clients list, read, create, update and delete TaskToDocument records. Every action
 * delegates to the injected ITaskToDocumentService and returns its result unchanged, except for
 * the 404 on a missing single record.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskToDocumentController : ControllerBase
    {
        private readonly ITaskToDocumentService taskToDocumentService;

        public TaskToDocumentController(ITaskToDocumentService taskToDocumentService)
        {
            this.taskToDocumentService = taskToDocumentService;
        }

        /// <summary>
        /// For example, ?keyword=invoice&amp;pageSize=5 builds a PageSortFilter of Scope.Data, size
        /// 5 and page 1, and then AddKeywords adds "invoice".
        /// </summary>
        [HttpGet]
        public ListResponse<TaskToDocument> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskToDocumentService.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// The return type is IActionResult so that one path can return NotFound and the other a
        /// JsonResult.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var entity = this.taskToDocumentService.Get(id);
            if (entity == null)
            {
                return this.NotFound();
            }
            return new JsonResult(entity);
        }

        [HttpPost]
        public TaskToDocument Post([FromBody] TaskToDocument value)
        {
            return this.taskToDocumentService.Save(value);
        }

        /// <summary>
        /// Nothing links the route id to the body, so Update gets the body only.
        /// </summary>
        [HttpPut("{id:guid}")]
        public TaskToDocument Put([FromBody] TaskToDocument value)
        {
            return this.taskToDocumentService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            this.taskToDocumentService.Delete(id);
        }
    }
}
