/*
 * Serves TaskAttachment records through list, single-read, create, update and delete actions. Each
 * one forwards straight to the ITaskAttachmentService given at construction and returns what it
 * returns.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskAttachmentController : ControllerBase
    {
        private readonly ITaskAttachmentService taskAttachmentService;

        public TaskAttachmentController(ITaskAttachmentService taskAttachmentService)
        {
            this.taskAttachmentService = taskAttachmentService;
        }

        /// <summary>
        /// The "filter" and "sort" query keys bind to the filters and sorters lists. Because
        /// pageSize defaults to 25 and pageNumber to 1, a bare GET asks the service for page 1 of
        /// 25 in Scope.Data.
        /// </summary>
        [HttpGet]
        public ListResponse<TaskAttachment> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskAttachmentService.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// A found entity is wrapped in a JsonResult, and null gives a 404 NotFound.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var entity = this.taskAttachmentService.Get(id);
            if (entity == null)
            {
                return this.NotFound();
            }
            return new JsonResult(entity);
        }

        [HttpPost]
        public TaskAttachment Post([FromBody] TaskAttachment value)
        {
            return this.taskAttachmentService.Save(value);
        }

        /// <summary>
        /// The route id is not a parameter here, so Update receives only the body.
        /// </summary>
        [HttpPut("{id:guid}")]
        public TaskAttachment Put([FromBody] TaskAttachment value)
        {
            return this.taskAttachmentService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            this.taskAttachmentService.Delete(id);
        }
    }
}
