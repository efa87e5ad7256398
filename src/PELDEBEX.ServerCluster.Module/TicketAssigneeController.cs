/*
 * Exposes TicketAssignee records over HTTP: a paged, filtered and sorted list, lookup by Guid,
 * create, update and delete. Each action passes its input straight to the injected
 * ITicketAssigneeService and returns that service's result, so validation and persistence sit
 * behind the interface. The controller itself only packs query values into a PageSortFilter and
 * turns a missing record into a 404.
 */
using System;
using System.Collections.Generic;

using Microsoft.AspNetCore.Mvc;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{

    /// <summary>
    /// 任务指派对象 <see cref="TicketAssignee"/> RESTful API
    /// </summary>
    public class TicketAssigneeController : ControllerBase
    {
        /// <summary>
        /// Set once from dependency injection and shared by every action; the controller holds no
        /// other state.
        /// </summary>
        private readonly ITicketAssigneeService _taskAssigneeService;

        /// <summary>
        /// 初始化一个<see cref="TicketAssigneeController"/>类型的对象
        /// </summary>
        /// <param name="taskAssigneeService"></param>
        public TicketAssigneeController(ITicketAssigneeService taskAssigneeService)
        {
            _taskAssigneeService = taskAssigneeService;
        }

        /// <summary>
        /// 获取符合条件的记录列表
        /// </summary>
        /// <param name="scope"></param>
        /// <param name="filters"></param>
        /// <param name="keyword"></param>
        /// <param name="sorters"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageNumber"></param>
        /// <returns></returns>

        [HttpGet]
        public ListResponse<TicketAssignee> Get(Scope scope = Scope.Undefined,
        [ModelBinder(Name = "filter")] IList<Filter> filters = null,
        string keyword = null,
        [ModelBinder(Name = "sort")] IList<Sorter> sorters = null,
        [FromQuery] int pageSize = 25,
        [FromQuery] int pageNumber = 1)
        {
            // With no query values this requests pageNumber 1 with pageSize 25 under
            // Scope.Undefined, and absent filter or sort lists stay null when handed to the
            // constructor.
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            // The keyword is added after construction rather than through the constructor, and
            // this happens before the service loads the page.
            pageSortFilter.AddKeywords(keyword);
            return _taskAssigneeService.LoadAll(pageSortFilter);
        }

        /// <summary>
        /// 获取指定Id的记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var value = _taskAssigneeService.Get(id);
            // A null from the service means no record has that Id, which is answered with 404
            // rather than a 200 with an empty body.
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
        public TicketAssignee Post([FromBody] TicketAssignee value)
        {
            // The returned object is whatever Save yields, so any values the service fills in
            // reach the caller.
            return _taskAssigneeService.Save(value);
        }

        /// <summary>
        /// 修改指定记录
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [HttpPut("{id:guid}")]
        public TicketAssignee Put([FromBody] TicketAssignee value)
        {
            // The body object alone is handed to Update, and its result is sent back as the
            // response.
            return _taskAssigneeService.Update(value);
        }

        /// <summary>
        /// 删除指定Id的记录
        /// </summary>
        /// <param name="id"></param>
        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _taskAssigneeService.Delete(id);
        }
    }



}
