/*
 * Read-only web API listing invoice payment methods. A single GET action turns the query string
 * into a paging, sorting and filter object and returns the payment method service's result without
 * changing it.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class InvoicePaymentMethodController : ControllerBase
    {
        private readonly IInvoicePaymentMethodService invoicePaymentMethodService;
        public InvoicePaymentMethodController(IInvoicePaymentMethodService invoicePaymentMethodService)
        {
            this.invoicePaymentMethodService = invoicePaymentMethodService;
        }

        [HttpGet]
        public ListResponse<InvoicePaymentMethod> Get(Scope scope = Scope.Detail,
            [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1)
        {
            // With no query values, this asks for page 1 of 25 rows in Detail scope. Filters and
            // sorters are bound from the "filter" and "sort" keys.
            var page = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            page.AddKeywords(keyword);
            return invoicePaymentMethodService.LoadAll(page);
        }
    }

}
