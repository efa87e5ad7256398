/*
 * Web API for invoice templates. Listing, single read, create, update and delete each delegate to
 * the injected template service, so paging, lookup and persistence rules live there.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class InvoiceTemplateController : ControllerBase
    {
        private readonly IInvoiceTemplateService invoiceTemplateService;
        public InvoiceTemplateController(IInvoiceTemplateService invoiceTemplateService)
        {
            this.invoiceTemplateService = invoiceTemplateService;
        }

        [HttpGet]
        public ListResponse<InvoiceTemplate> Get(Scope scope = Scope.Detail,
            [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1)
        {
            // Query values are combined into a single paging, sorting and filter object, with the
            // keyword added afterwards. Defaults are page 1, 25 rows and Detail scope.
            var page = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            page.AddKeywords(keyword);
            return invoiceTemplateService.LoadAll(page);
        }

        [HttpGet("{id:guid}")]

        public IActionResult Get(Guid id)
        {
            var response = invoiceTemplateService.Get(id);
            // The route accepts only guids, and a guid the service cannot find yields 404.
            if (response == null)
            {
                return NotFound();
            }
            return new JsonResult(response);
        }

        [HttpPost]
        public ListResponse<InvoiceTemplate> Post([FromBody]InvoiceTemplate value)
        {
            // The template returned by the save call is wrapped in a ListResponse for the client.
            return new ListResponse<InvoiceTemplate>(invoiceTemplateService.Save(value));
        }

        [HttpPut("{id:guid}")]
        public ListResponse<InvoiceTemplate> Put(Guid id, [FromBody] InvoiceTemplate value)
        {
            return new ListResponse<InvoiceTemplate>(invoiceTemplateService.Update(value));
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            // The action returns no body, so a successful call gives an empty response.
            invoiceTemplateService.Delete(id);
        }
    }

}
