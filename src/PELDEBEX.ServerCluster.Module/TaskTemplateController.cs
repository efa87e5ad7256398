/*
 * Forwards create, read, update and delete requests for TaskTemplate to ITaskTemplateService, one
 * service call per action. Only the single-read action inspects the result, so that it can map
 * null to a 404.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskTemplateController : ControllerBase
    {
        private readonly ITaskTemplateService taskTemplateService;

        public TaskTemplateController(ITaskTemplateService taskTemplateService)
        {
            this.taskTemplateService = taskTemplateService;
        }

        /// <summary>
        /// Scope defaults to Scope.Data. With ?pageSize=50 and nothing else, the service sees page
        /// 1 of 50, and AddKeywords is still called, with null.
        /// </summary>
        [HttpGet]
        public ListResponse<TaskTemplate> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskTemplateService.LoadAll(pageSortFilter);
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var entity = this.taskTemplateService.Get(id);
            if (entity == null)
            {
                return this.NotFound();
            }
            return new JsonResult(entity);
        }

        /// <summary>
        /// The value Save returns is sent back as the response body.
        /// </summary>
        [HttpPost]
        public TaskTemplate Post([FromBody] TaskTemplate value)
        {
            return this.taskTemplateService.Save(value);
        }

        /// <summary>
        /// Only the body is handed to Update, not the route id.
        /// </summary>
        [HttpPut("{id:guid}")]
        public TaskTemplate Put([FromBody] TaskTemplate value)
        {
            return this.taskTemplateService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            this.taskTemplateService.Delete(id);
        }
    }
}
