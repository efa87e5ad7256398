/*
 * Serves gatherings over HTTP under api/Gathering, with a paged, filtered and sorted list and a
 * single gathering by id, both passed to the injected gathering service.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class GatheringController : ControllerBase
    {
        private readonly IGatheringService _gatheringService;

        public GatheringController(IGatheringService gatheringService)
        {
            _gatheringService = gatheringService;
        }

        [HttpGet]
        public ListResponse<GatheringListView> Get(Scope scope = Scope.Mine, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery]int pageSize = 25, [FromQuery]int pageNumber = 1)
        {
            // Scope defaults to Mine, page size to 25 and page number to 1 when the query omits
            // them, and keyword text is added only after the page, sort and filter settings are
            // built.
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return _gatheringService.LoadAllListView(pageSortFilter);
        }

        /// <summary>
        /// The guid constraint keeps non-guid ids from matching this action, and a gathering the
        /// service cannot find yields 404 instead of a null body.
        /// </summary>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var gathering = _gatheringService.Get(id);
            if (gathering == null)
                return NotFound();

            return new JsonResult(gathering);
        }
    }
}
