/*
 * Exposes waybill records over HTTP under a route built from the controller name, and hands every
 * request straight to the injected waybill service. The list action gathers scope, filters,
 * keyword, sorters and paging from the query into a single page-sort-filter object before asking
 * the service for list views. The single-item action turns a missing record into a 404. Post, put
 * and delete forward the body or id unchanged.
 */
namespace PELDEBEX.ServerCluster.Module
{
    [Microsoft.AspNetCore.Mvc.Route("api/[Controller]")]
    public class WaybillController : Microsoft.AspNetCore.Mvc.ControllerBase
    {
        public WaybillController(IWaybillService waybillService) : base()
        {
            this.waybillService = waybillService;
        }
        private readonly IWaybillService waybillService;
        [Microsoft.AspNetCore.Mvc.HttpGet]
        public PELDEBEX.ServerCluster.Object.ListResponse<WaybillListView> Get(PELDEBEX.ServerCluster.Object.Scope scope = global::PELDEBEX.ServerCluster.Object.Scope.Default, [Microsoft.AspNetCore.Mvc.ModelBinder(Name = "filter")] System.Collections.Generic.IList<PELDEBEX.ServerCluster.Object.Filter> filters = null, string keyword = null, [Microsoft.AspNetCore.Mvc.ModelBinder(Name = "sort")] System.Collections.Generic.IList<PELDEBEX.ServerCluster.Object.Sorter> sorters = null, [Microsoft.AspNetCore.Mvc.FromQuery()] int pageSize = 25, [Microsoft.AspNetCore.Mvc.FromQuery()] int pageNumber = 1)
        {
            // With no paging values in the query, this builds page 1 with 25 rows per page.
            var pageSortFilter = new PELDEBEX.ServerCluster.Object.PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            // The keyword is added after construction and is passed on even when it is null.
            pageSortFilter.AddKeywords(keyword);
            return this.waybillService.LoadAllListView(pageSortFilter);
        }
        [Microsoft.AspNetCore.Mvc.HttpGet("{id:guid}")]
        public Microsoft.AspNetCore.Mvc.IActionResult Get(System.Guid id)
        {
            Waybill waybill = this.waybillService.Get(id);
            // A null result from the service becomes a 404 instead of an empty JSON body.
            if (waybill == null)
            {
                return this.NotFound();
            }
            return new Microsoft.AspNetCore.Mvc.JsonResult(waybill);
        }
        [Microsoft.AspNetCore.Mvc.HttpPost]
        public Waybill Post([Microsoft.AspNetCore.Mvc.FromBody()] Waybill value)
        {
            return this.waybillService.Save(value);
        }
        [Microsoft.AspNetCore.Mvc.HttpPut("{id:guid}")]
        public Waybill Put([Microsoft.AspNetCore.Mvc.FromBody()] Waybill value)
        {
            return this.waybillService.Update(value);
        }
        [Microsoft.AspNetCore.Mvc.HttpDelete("{id:guid}")]
        public void Delete(System.Guid id)
        {
            this.waybillService.Delete(id);
        }
    }
}
