/*
 * Read-only web API listing invoice terms. Its single action converts query values into a paging,
 * sorting and filter object and returns the term service's paged list.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class InvoiceTermController : ControllerBase
    {
        private readonly IInvoiceTermService invoiceTermService;

        public InvoiceTermController(IInvoiceTermService invoiceTermService)
        {
            this.invoiceTermService = invoiceTermService;
        }


        [HttpGet]
        public ListResponse<InvoiceTerm> Get(Scope scope = Scope.Detail,
            [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1)
        {
            // When paging values are absent, this requests page 1 of 25 rows in Detail scope.
            // Filters and sorters use the "filter" and "sort" query keys.
            var page = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            page.AddKeywords(keyword);
            return invoiceTermService.LoadAll(page);
        }
    }

}
