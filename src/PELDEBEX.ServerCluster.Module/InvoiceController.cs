/*
 * Web API for invoices. Each action passes its request to the injected invoice service and wraps
 * or returns what the service gives back. Listing uses a lighter list-view type, while create and
 * update return full invoice entities in a ListResponse.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class InvoiceController : ControllerBase
    {
        private readonly IInvoiceBaseService invoiceService;

        public InvoiceController(IInvoiceBaseService invoiceService)
        {
            this.invoiceService = invoiceService;
        }


        [HttpGet]
        public ListResponse<InvoiceBaseListView> Get(Scope scope = Scope.Detail,
            [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1)
        {
            // The query string becomes one paging, sorting and filter object. Binding uses the
            // keys "filter" and "sort", and an omitted request gets the Detail scope, page 1 and
            // 25 rows.
            var page = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            page.AddKeywords(keyword);
            return invoiceService.LoadAllListView(page);
        }

        /// <summary>
        /// The guid constraint means a segment that is not a guid never reaches this action.
        /// </summary>
        [HttpGet("{id:guid}")]

        public IActionResult Get(Guid id)
        {
            var response = invoiceService.Get(id);
            // A null from the service becomes a 404 response. Otherwise the invoice is serialized
            // as JSON.
            if (response == null)
            {
                return NotFound();
            }
            return new JsonResult(response);
        }

        [HttpPost]
        public ListResponse<InvoiceBase> Post([FromBody]Invoice value)
        {
            return new ListResponse<InvoiceBase>(invoiceService.Save(value));
        }

        [HttpPut("{id:guid}")]
        public ListResponse<InvoiceBase> Put(Guid id, [FromBody] Invoice value)
        {
            return new ListResponse<InvoiceBase>(invoiceService.Update(value));
        }

        /// <summary>
        /// A void action gives an empty success response once the service call returns without
        /// throwing.
        /// </summary>
        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            invoiceService.Delete(id);
        }
    }

}
