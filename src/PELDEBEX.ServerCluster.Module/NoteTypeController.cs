/*
 * Serves a read-only, paged listing of note types over HTTP: query-string scope, filters, keyword,
 * sorters and paging values are folded into one PageSortFilter that the injected INoteTypeService
 * loads from.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// The [Controller] token takes the class name without its suffix, so requests go to
	/// api/NoteType.
	/// </summary>
	[Route("api/[Controller]")]
    public class NoteTypeController : ControllerBase
    {
        private readonly INoteTypeService _noteTypeService;

        // IMPORTANT: Requires constructor-based dependency injection. Controllers are container created.
        // GeneratedByCode
        public NoteTypeController(INoteTypeService noteTypeService)
        {
            _noteTypeService = noteTypeService;
        }


        // Return a paged list, which could be empty.
        // GET: api/[controller]
        // GeneratedByCode
        [HttpGet]
        public ListResponse<NoteType> Get(
            Scope scope = Scope.All,
            [ModelBinder(Name = "filter")] IList<Filter> filters = null,
            string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null,
            [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1
		)
        {
            // When the query omits them, the list comes back as page 1 of 25 items over Scope.All.
            PageSortFilter pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            // The service's ListResponse is returned as is, so an empty page is a normal result
            // and not a 404.
            return _noteTypeService.LoadAll(pageSortFilter);
        }
    }
}
