/*
 * Read-only web API for invoice discounts. Its one action builds a paging, sorting and filter
 * request from the query string and returns the discount service's paged list.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class InvoiceDiscountController : ControllerBase
    {
        private readonly IInvoiceDiscountService invoiceDiscountService;

        public InvoiceDiscountController(IInvoiceDiscountService invoiceDiscountService)
        {
            this.invoiceDiscountService = invoiceDiscountService;
        }


        [HttpGet]
        public ListResponse<InvoiceDiscount> Get(Scope scope = Scope.Detail,
            [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1)
        {
            // If pageSize and pageNumber are omitted, they default to 25 and 1. Filters and
            // sorters come from the "filter" and "sort" query keys.
            var page = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            page.AddKeywords(keyword);
            return invoiceDiscountService.LoadAll(page);
        }
    }

}
