/*
 * Serves ProjectAutoItem records over HTTP by passing each request to the injected
 * IProjectAutoItemService. The list endpoint packs scope, filters, sorters, keyword and paging
 * into one PageSortFilter for the service. A single read answers 404 when the service finds
 * nothing. Create, update and delete return whatever the service returns.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class ProjectAutoItemController : ControllerBase
    {
        private readonly IProjectAutoItemService _projectAutoItemService;

        public ProjectAutoItemController(IProjectAutoItemService projectAutoItemService)
        {
            _projectAutoItemService = projectAutoItemService;
        }

        [HttpGet]
        public ListResponse<ProjectAutoItem> Get(Scope scope = Scope.Self
             , [ModelBinder(Name = "filter")]IList<Filter> filters = null
             , string keyword = null
             , [ModelBinder(Name = "sort")]IList<Sorter> sorters = null
             , [FromQuery]int pageSize = 25
             , [FromQuery]int pageNumber = 1
             )
        {
            // With no query values sent, this asks for page 1 of 25 items in Self scope,
            // unfiltered and unsorted.
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            // The keyword is added as its own step after the filter object is built from the other
            // parameters.
            pageSortFilter.AddKeywords(keyword);
            return _projectAutoItemService.LoadAll(pageSortFilter);
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var projectAutoItem = _projectAutoItemService.Get(id);
            // The service signals an unknown id with null, which becomes a 404 instead of an empty
            // JSON body.
            if (projectAutoItem == null)
            {
                return NotFound();
            }
            return new JsonResult(projectAutoItem);
        }

        [HttpPost]
        public ProjectAutoItem Post([FromBody] ProjectAutoItem value)
        {
            return _projectAutoItemService.Save(value);
        }
        [HttpPut("{id:guid}")]
        public ProjectAutoItem Put([FromBody] ProjectAutoItem value)
        {
            return _projectAutoItemService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _projectAutoItemService.Delete(id);
        }
    }
}
