/*
 * Handles HTTP access to TaskToCompany records by mapping each action to one ITaskToCompanyService
 * call. The list uses LoadAll, and the other actions use Get, Save, Update and Delete.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskToCompanyController : ControllerBase
    {
        private readonly ITaskToCompanyService taskToCompanyService;

        public TaskToCompanyController(ITaskToCompanyService taskToCompanyService)
        {
            this.taskToCompanyService = taskToCompanyService;
        }

        /// <summary>
        /// For ?pageNumber=4, the service receives page 4 of 25. The sort list binds from the
        /// "sort" key, and the keyword goes in through AddKeywords after the filter is built.
        /// </summary>
        [HttpGet]
        public ListResponse<TaskToCompany> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskToCompanyService.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// NotFound gives a 404 when Get returns null; otherwise the entity is serialized through a
        /// JsonResult.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var entity = this.taskToCompanyService.Get(id);
            if (entity == null)
            {
                return this.NotFound();
            }
            return new JsonResult(entity);
        }

        [HttpPost]
        public TaskToCompany Post([FromBody] TaskToCompany value)
        {
            return this.taskToCompanyService.Save(value);
        }

        /// <summary>
        /// The route id of a PUT only matters for matching the route, and Update sees the body
        /// alone.
        /// </summary>
        [HttpPut("{id:guid}")]
        public TaskToCompany Put([FromBody] TaskToCompany value)
        {
            return this.taskToCompanyService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            this.taskToCompanyService.Delete(id);
        }
    }
}
