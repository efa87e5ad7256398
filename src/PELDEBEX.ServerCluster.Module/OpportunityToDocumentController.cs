/*
 * Exposes listing, fetching, creating, updating and deleting of opportunity-to-document links.
 * Each action hands its input straight to the injected service.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityToDocumentController : ControllerBase
    {
        private readonly IOpportunityToDocumentService _opportunityToDocumentService;

        public OpportunityToDocumentController(IOpportunityToDocumentService opportunityToDocumentService)
        {
            _opportunityToDocumentService = opportunityToDocumentService;
        }

        [HttpGet]
        public ListResponse<OpportunityToDocument> Get(Scope scope = Scope.CurrentUser,
            [ModelBinder(Name = "filter")]IList<Filter> filters = null, string keyword = null,
            [ModelBinder(Name = "sort")]IList<Sorter> sorters = null, [FromQuery]int pageSize = 25,
            [FromQuery]int pageNumber = 1)
        {
            // Scope defaults to the current user, and paging defaults to 25 rows on page 1.
            // Filters and sorters bind from the filter and sort keys, and the keyword is added to
            // the same filter before the service query.
            var pageFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageFilter.AddKeywords(keyword);

            return _opportunityToDocumentService.LoadAll(pageFilter);
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var opportunityToDocument = _opportunityToDocumentService.Get(id);
            // A missing record gives 404; otherwise the record is returned as JSON.
            if (opportunityToDocument == null)
            {
                return NotFound();
            }

            return new JsonResult(opportunityToDocument);
        }

        [HttpPost]
        public OpportunityToDocument Post([FromBody]OpportunityToDocument value)
        {
            return _opportunityToDocumentService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public OpportunityToDocument Put([FromBody]OpportunityToDocument value)
        {
            return _opportunityToDocumentService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            // Nothing is returned, so a completed delete answers with an empty success response.
            _opportunityToDocumentService.Delete(id);
        }
    }
}
