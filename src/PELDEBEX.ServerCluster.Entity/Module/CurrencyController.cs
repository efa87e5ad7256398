/*
 * Serves a read-only HTTP GET endpoint that lists currencies. Query-string paging, sorting,
 * filtering and keyword options are packed into a PageSortFilter, and the injected currency
 * service's list response is returned unchanged.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
    [Route("api/[Controller]")]
    public class CurrencyController : ControllerBase
    {
        private readonly ICurrencyService _currencyService;
        public CurrencyController(ICurrencyService currencyService)
        {
            _currencyService = currencyService;
        }
        [HttpGet]
        public ListResponse<Currency> Get(
            Scope scope = default(Scope),
            [ModelBinder(Name = "filter")] IList<Filter> filters = null,
            string keyword = null,
            [ModelBinder(Name = "sort")] IList<Sorter> sorters = null,
            [FromQuery] int pageSize = 25,
            [FromQuery] int pageNumber = 1
        )
        {
            // If the query omits paging, the first page of 25 items is requested. The filter and
            // sort lists bind from query parameters named filter and sort.
            PageSortFilter pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return _currencyService.LoadAll(pageSortFilter);
        }
    }
}
