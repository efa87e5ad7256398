/*
 * Maps HTTP actions for phone records onto the phone service, one call per action: a paged list,
 * fetch by id, create, update and delete. The only state it holds is the injected service, so
 * every rule about saving and deleting lives in that service.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneController : ControllerBase
    {
        private readonly IPhoneService _Service;

        public PhoneController(
            IPhoneService phoneService
        )
        {
            _Service = phoneService;
        }

        [HttpGet()]
        public ListResponse<Phone> Get(Scope scope = Scope.Current, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            // With no query values, the list uses the current scope, page 1 and 25 rows per page.
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return _Service.LoadAll(pageSortFilter);
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var value = _Service.Get(id);
            // Null from the service means no such id and becomes a 404 instead of an empty JSON
            // body.
            if (value == null)
            {
                return NotFound();
            }
            return new JsonResult(value);
        }

        [HttpPost()]
        public Phone Post([FromBody]Phone value)
        {
            return _Service.Save(value);
        }

        [HttpPut("{id:guid}")]
        public Phone Put([FromBody]Phone value)
        {
            return _Service.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id)
        {
            _Service.Delete(id);
        }
    }
}
