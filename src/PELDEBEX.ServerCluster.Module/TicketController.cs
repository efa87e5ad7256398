using System;
using System.Collections.Generic;

using Microsoft.AspNetCore.Mvc;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单对象 <see cref="Ticket"/> RESTful API
    /// </summary>
    [Route("api/[Controller]")]
    public class TicketController : ControllerBase
    {
        /// <summary>
        /// Set once by the constructor and used by every action below.
        /// </summary>
        private readonly ITicketService _ticketService;

        /// <summary>
        /// 初始化一个<see cref="TicketController"/>类型的实例
        /// </summary>
        /// <param name="ticketService">Ticket服务</param>
        public TicketController(ITicketService ticketService)
        {
            _ticketService = ticketService;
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
        public ListResponse<TicketListView> Get(Scope scope = Scope.Undefined,
        [ModelBinder(Name = "filter")] IList<Filter> filters = null,
        string keyword = null,
        [ModelBinder(Name = "sort")] IList<Sorter> sorters = null,
        [FromQuery] int pageSize = 25,
        [FromQuery] int pageNumber = 1)
        {
            // Missing paging values default to 25 records on page 1. The "filter" and "sort" query
            // keys bind to the lists, which stay null when absent.
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            // Listing returns the TicketListView shape, while the single-record Get below returns
            // the full Ticket.
            return _ticketService.LoadAllListView(pageSortFilter);
        }

        /// <summary>
        /// 获取指定Id的记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var ticket = _ticketService.Get(id);
            // A missing ticket yields 404 Not Found rather than a 200 response with an empty body.
            if (ticket == null)
            {
                return NotFound();
            }
            return new JsonResult(ticket);
        }

        /// <summary>
        /// 新增指定记录
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [HttpPost]
        public Ticket Post([FromBody] Ticket value)
        {
            return _ticketService.Save(value);
        }

        /// <summary>
        /// 修改指定记录
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [HttpPut("{id:guid}")]
        public Ticket Put([FromBody] Ticket value)
        {
            // The ticket to change is taken from the body. The route id only has to be a
            // well-formed Guid for this action to match.
            return _ticketService.Update(value);
        }

        /// <summary>
        /// 删除指定Id的记录
        /// </summary>
        /// <param name="id"></param>
        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            // Nothing is returned, so a successful delete answers with an empty body.
            _ticketService.Delete(id);
        }
    }



}
