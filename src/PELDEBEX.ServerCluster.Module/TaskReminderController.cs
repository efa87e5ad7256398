/*
 * Routes TaskReminder requests to ITaskReminderService. The list action packs query values into a
 * PageSortFilter, the id actions pass the GUID through, and POST and PUT pass the deserialized
 * body.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using PELDEBEX.ServerCluster.Object;

    public class TaskReminderController : ControllerBase
    {
        private readonly ITaskReminderService taskReminderService;

        public TaskReminderController(ITaskReminderService taskReminderService)
        {
            this.taskReminderService = taskReminderService;
        }

        /// <summary>
        /// Given ?keyword=due&amp;pageNumber=2, the filter holds Scope.Data, size 25 and page 2,
        /// and then AddKeywords("due") adds the keyword.
        /// </summary>
        [HttpGet]
        public ListResponse<TaskReminder> Get(Scope scope = Scope.Data, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return this.taskReminderService.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// The two Get overloads are told apart by the route template, and a non-GUID segment fails
        /// the guid constraint instead of binding.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var entity = this.taskReminderService.Get(id);
            if (entity == null)
            {
                return this.NotFound();
            }
            return new JsonResult(entity);
        }

        [HttpPost]
        public TaskReminder Post([FromBody] TaskReminder value)
        {
            return this.taskReminderService.Save(value);
        }

        /// <summary>
        /// Update receives only the body, and the route id is never read.
        /// </summary>
        [HttpPut("{id:guid}")]
        public TaskReminder Put([FromBody] TaskReminder value)
        {
            return this.taskReminderService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            this.taskReminderService.Delete(id);
        }
    }
}
