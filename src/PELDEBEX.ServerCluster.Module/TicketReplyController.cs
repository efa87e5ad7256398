/*
 * Exposes TicketReply records under api/[Controller]: a paged, filtered and sorted list, lookup by
 * Guid, create, update and delete. Every action delegates to the injected ITicketReplyService and
 * returns its result, so the rules for saving and deleting live there. The controller only builds
 * the PageSortFilter for listing and maps a missing record to 404.
 */
using System;
using System.Collections.Generic;

using Microsoft.AspNetCore.Mvc;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单回复对象 <see cref="TicketReply"/> RESTful API
    /// </summary>
    [Route("api/[Controller]")]
    public class TicketReplyController : ControllerBase
    {
        /// <summary>
        /// Injected once and used by all five actions; no other state is kept between calls.
        /// </summary>
        private readonly ITicketReplyService _ticketReplyService;

        /// <summary>
        /// 初始化一个<see cref="TicketReplyController"/>类型的实例
        /// </summary>
        /// <param name="ticketReplyService">TaskReply服务</param>
        public TicketReplyController(ITicketReplyService ticketReplyService)
        {
            _ticketReplyService = ticketReplyService;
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
        public ListResponse<TicketReply> Get(Scope scope = Scope.Undefined,
        [ModelBinder(Name = "filter")] IList<Filter> filters = null,
        string keyword = null,
        [ModelBinder(Name = "sort")] IList<Sorter> sorters = null,
        [FromQuery] int pageSize = 25,
        [FromQuery] int pageNumber = 1)
        {
            // Absent query values leave pageNumber 1, pageSize 25 and Scope.Undefined, and filter
            // or sort lists that are not bound stay null.
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            // The keyword goes in through AddKeywords after construction, before the service runs
            // the query.
            pageSortFilter.AddKeywords(keyword);
            return _ticketReplyService.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// 获取指定Id的记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var value = _ticketReplyService.Get(id);
            // A null result means no reply with that Id, reported as 404 rather than an empty 200.
            if (value == null)
            {
                return NotFound();
            }
            return new JsonResult(value);
        }

        /// <summary>
        /// 新增指定记录
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [HttpPost]
        public TicketReply Post([FromBody] TicketReply value)
        {
            // Save's return value becomes the response body, including anything the service sets
            // on the object.
            return _ticketReplyService.Save(value);
        }

        /// <summary>
        /// 修改指定记录
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [HttpPut("{id:guid}")]
        public TicketReply Put([FromBody] TicketReply value)
        {
            // Only the body object reaches Update, and whatever Update returns is sent back.
            return _ticketReplyService.Update(value);
        }

        /// <summary>
        /// 删除指定Id的记录
        /// </summary>
        /// <param name="id"></param>
        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _ticketReplyService.Delete(id);
        }
    }



}
