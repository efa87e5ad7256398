/*
 * Web API for invoice layouts, with list, single read, create, update and delete actions. Each
 * action delegates to the injected layout service, and no state is shared between requests apart
 * from that service.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class InvoiceLayoutController : ControllerBase
    {
        private readonly IInvoiceLayoutService invoiceLayoutService;
        public InvoiceLayoutController(IInvoiceLayoutService invoiceLayoutService)
        {
            this.invoiceLayoutService = invoiceLayoutService;
        }

        [HttpGet]
        public ListResponse<InvoiceLayout> Get(Scope scope = Scope.Detail,
            [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1)
        {
            // The list request is assembled from query values, defaulting to the Detail scope and
            // page 1 of 25 rows. The keyword is then added before the service call.
            var page = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            page.AddKeywords(keyword);
            return invoiceLayoutService.LoadAll(page);
        }

        [HttpGet("{id:guid}")]

        public IActionResult Get(Guid id)
        {
            var response = invoiceLayoutService.Get(id);
            // When the service finds no layout, the action returns 404 instead of a JSON body.
            if (response == null)
            {
                return NotFound();
            }
            return new JsonResult(response);
        }

        [HttpPost]
        public ListResponse<InvoiceLayout> Post([FromBody]InvoiceLayout value)
        {
            // The saved layout that the service returns is wrapped in a ListResponse for the
            // caller.
            return new ListResponse<InvoiceLayout>(invoiceLayoutService.Save(value));
        }

        [HttpPut("{id:guid}")]
        public ListResponse<InvoiceLayout> Put(Guid id, [FromBody] InvoiceLayout value)
        {
            return new ListResponse<InvoiceLayout>(invoiceLayoutService.Update(value));
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            invoiceLayoutService.Delete(id);
        }
    }

}
