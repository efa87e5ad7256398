/*
 * Read-only web API listing invoice products. Its only action builds a paging, sorting and filter
 * object from the query string and hands it to the product service.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class InvoiceProductController : ControllerBase
    {
        private readonly IInvoiceProductService invoiceProductService;
        public InvoiceProductController(IInvoiceProductService invoiceProductService)
        {
            this.invoiceProductService = invoiceProductService;
        }

        [HttpGet]
        public ListResponse<InvoiceProduct> Get(Scope scope = Scope.Detail,
            [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1)
        {
            // Omitted paging values give page 1 with 25 rows, and an omitted scope is Detail. The
            // keyword is added after construction.
            var page = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            page.AddKeywords(keyword);
            return invoiceProductService.LoadAll(page);
        }
    }

}
