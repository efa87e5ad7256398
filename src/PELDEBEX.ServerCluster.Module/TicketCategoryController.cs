/*
 * Serves a read-only, paged listing of TicketCategory records under api/[Controller]. The single
 * GET action packs the query values into a PageSortFilter, adds the keyword, and returns the
 * ListResponse from the injected ITicketCategoryService unchanged.
 */
using System.Collections.Generic;

using Microsoft.AspNetCore.Mvc;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单分类对象 <see cref="TicketCategory"/> RESTful API
    /// </summary>
    [Route("api/[Controller]")]
    public class TicketCategoryController : ControllerBase
    {
        /// <summary>
        /// Set once from dependency injection and read only by Get.
        /// </summary>
        private readonly ITicketCategoryService _ticketCategoryService;

        /// <summary>
        /// 初始化一个<see cref="TicketCategoryController"/>类型的实例
        /// </summary>
        /// <param name="ticketCategoryService">TaskCategory服务</param>
        public TicketCategoryController(ITicketCategoryService ticketCategoryService)
        {
            _ticketCategoryService = ticketCategoryService;
        }

        /// <summary>
        /// 获取符合过滤，排序条件的记录列表
        /// </summary>
        /// <param name="scope"></param>
        /// <param name="filters"></param>
        /// <param name="keyword"></param>
        /// <param name="sorters"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageNumber"></param>
        /// <returns></returns>
        [HttpGet]
        public ListResponse<TicketCategory> Get(Scope scope = Scope.Undefined,
        [ModelBinder(Name = "filter")] IList<Filter> filters = null,
        string keyword = null,
        [ModelBinder(Name = "sort")] IList<Sorter> sorters = null,
        [FromQuery] int pageSize = 25,
        [FromQuery] int pageNumber = 1)
        {
            // When no query values are sent, the filter asks for pageNumber 1 with pageSize 25
            // under Scope.Undefined, and filter or sort lists that are not given stay null.
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            // The keyword is added only after the filter is built, so a null keyword reaches
            // AddKeywords as it is.
            pageSortFilter.AddKeywords(keyword);
            return _ticketCategoryService.LoadAll(pageSortFilter);
        }
    }



}
