/*
 * Web API for invoice statuses, giving list, single read, create, update and delete. Every action
 * passes its input directly to the injected status service and returns that service's result,
 * wrapped in a ListResponse for create and update.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class InvoiceStatusController : ControllerBase
    {
        private readonly IInvoiceStatusService invoiceStatusService;
        public InvoiceStatusController(IInvoiceStatusService invoiceStatusService)
        {
            this.invoiceStatusService = invoiceStatusService;
        }

        [HttpGet]
        public ListResponse<InvoiceStatus> Get(Scope scope = Scope.Detail,
            [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1)
        {
            // The query string is collected into one request object. With no values, it asks for
            // the first 25 rows in Detail scope.
            var page = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            page.AddKeywords(keyword);
            return invoiceStatusService.LoadAll(page);
        }

        [HttpGet("{id:guid}")]

        public IActionResult Get(Guid id)
        {
            var response = invoiceStatusService.Get(id);
            // A missing status produces a 404 response. A found one is returned as JSON.
            if (response == null)
            {
                return NotFound();
            }
            return new JsonResult(response);
        }

        [HttpPost]
        public ListResponse<InvoiceStatus> Post(Guid id, [FromBody]InvoiceStatus value)
        {
            // Only the body is passed to the service, and the service's save result is wrapped for
            // the response.
            return new ListResponse<InvoiceStatus>(invoiceStatusService.Save(value));
        }

        [HttpPut("{id:guid}")]
        public ListResponse<InvoiceStatus> Put([FromBody] InvoiceStatus value)
        {
            return new ListResponse<InvoiceStatus>(invoiceStatusService.Update(value));
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            invoiceStatusService.Delete(id);
        }
    }

}
