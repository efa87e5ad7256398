using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// The [Controller] token resolves to the class name without its suffix, so these routes sit
	/// under api/Note.
	/// </summary>
	[Route("api/[Controller]")]
    public class NoteController : ControllerBase
    {
        private readonly INoteService _noteService;

        // IMPORTANT: Requires constructor-based dependency injection. Controllers are container created.
        // GeneratedByCode
        public NoteController(INoteService noteService)
        {
            _noteService = noteService;
        }


        // Return a paged list, which could be empty.
        // GET: api/[controller]
        // GeneratedByCode
        [HttpGet]
        public ListResponse<NoteListView> Get(
            Scope scope = Scope.All,
            [ModelBinder(Name = "filter")] IList<Filter> filters = null,
            string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null,
            [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1
		)
        {
            // Paging, sorting and filtering travel together in one object so the service can apply
            // them in a single load. With no query values this asks for page 1 with 25 rows.
            PageSortFilter pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            // The keyword is passed through as given, so a null or empty keyword is handled by
            // AddKeywords.
            pageSortFilter.AddKeywords(keyword);
            return _noteService.LoadAllListView(pageSortFilter);
        }


        // Get by id.
        // GET: api/[controller]/00000000-0000-0000-0000-000000000001
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            Note note = _noteService.Get(id);

            // A missing note becomes HTTP 404 instead of a 200 response with an empty body.
            if (note == null)
            {
                return NotFound();
            }

            return new JsonResult(note);
        }


        // Called when creating a new object.
        // POST: api/[controller]
        // GeneratedByCode
        [HttpPost]
        public Note Post([FromBody]Note value)
        {
            // The service result is returned so the caller sees the saved state, including any
            // values the service set.
            return _noteService.Save(value);
        }


        // Called to update an existing item.  The returned object must have matches the Id of the input object.
        // PUT api/[controller]/00000000-0000-0000-0000-000000000001
        // GeneratedByCode
        [HttpPut("{id:guid}")]
        public Note Put([FromBody]Note value)
        {
            return _noteService.Update(value);
        }


        // Delete
        // DELETE api/[controller]/00000000-0000-0000-0000-000000000001
        // GeneratedByCode
        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _noteService.Delete(id);
        }
    }
}
