/*
 * Exposes TaskToContact records through ITaskToContactService with one service call per action.
 * The list action is the only one that reshapes its input, turning query values into a
 * PageSortFilter.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskToContactController : ControllerBase
    {
        private readonly ITaskToContactService taskToContactService;

        public TaskToContactController(ITaskToContactService taskToContactService)
        {
            this.taskToContactService = taskToContactService;
        }

        /// <summary>
        /// pageSize and pageNumber come from the query with defaults of 25 and 1, while filters and
        /// sorters come from the "filter" and "sort" keys.
        /// </summary>
        [HttpGet]
        public ListResponse<TaskToContact> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskToContactService.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// The route constraint rejects a non-GUID id, and a GUID that the service cannot find
        /// yields a 404.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var entity = this.taskToContactService.Get(id);
            if (entity == null)
            {
                return this.NotFound();
            }
            return new JsonResult(entity);
        }

        [HttpPost]
        public TaskToContact Post([FromBody] TaskToContact value)
        {
            return this.taskToContactService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public TaskToContact Put([FromBody] TaskToContact value)
        {
            return this.taskToContactService.Update(value);
        }

        /// <summary>
        /// Returns nothing, so a successful delete replies with an empty body.
        /// </summary>
        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            this.taskToContactService.Delete(id);
        }
    }
}
