using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// These are the endpoints for links between notes and documents. They follow the same list,
    /// get, create, update and delete shape as the note endpoints.
    /// </summary>
    public class NoteToDocumentController : ControllerBase
    {
        private readonly INoteToDocumentService _noteToDocumentService;

        // IMPORTANT: Requires constructor-based dependency injection. Controllers are container created.
        // GeneratedByCode
        public NoteToDocumentController(INoteToDocumentService noteToDocumentService)
        {
            _noteToDocumentService = noteToDocumentService;
        }


        // Return a paged list, which could be empty.
        // GET: api/[controller]
        // GeneratedByCode
        [HttpGet]
        public ListResponse<NoteToDocument> Get(
            Scope scope = Scope.All,
            [ModelBinder(Name = "filter")] IList<Filter> filters = null,
            string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null,
            [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1
		)
        {
            // Page size and page number come straight from the query string. Without them the list
            // starts at page 1 with 25 rows.
            PageSortFilter pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            // Unlike the note list, this returns the full link entities instead of a list view.
            return _noteToDocumentService.LoadAll(pageSortFilter);
        }


        // Get by id.
        // GET: api/[controller]/00000000-0000-0000-0000-000000000001
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            NoteToDocument noteToDocument = _noteToDocumentService.Get(id);

            // An unknown link id gives HTTP 404, so clients can tell a missing link from an empty
            // one.
            if (noteToDocument == null)
            {
                return NotFound();
            }

            return new JsonResult(noteToDocument);
        }


        // Called when creating a new object.
        // POST: api/[controller]
        // GeneratedByCode
        [HttpPost]
        public NoteToDocument Post([FromBody]NoteToDocument value)
        {
            // Creation goes through the service so its save rules apply to every new link.
            return _noteToDocumentService.Save(value);
        }


        // Called to update an existing item.  The returned object must have matches the Id of the input object.
        // PUT api/[controller]/00000000-0000-0000-0000-000000000001
        // GeneratedByCode
        [HttpPut("{id:guid}")]
        public NoteToDocument Put([FromBody]NoteToDocument value)
        {
            return _noteToDocumentService.Update(value);
        }


        // Delete
        // DELETE api/[controller]/00000000-0000-0000-0000-000000000001
        // GeneratedByCode
        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _noteToDocumentService.Delete(id);
        }
    }
}
