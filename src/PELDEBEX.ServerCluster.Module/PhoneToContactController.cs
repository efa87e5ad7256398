/*
 * Serves phone-to-contact links over HTTP by handing every action to the phone-to-contact service.
 * The list action combines scope, filters, keyword, sort and paging into one query, and fetch by
 * id answers 404 when nothing is found. The injected service is its only field.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneToContactController : ControllerBase
    {
        private readonly IPhoneToContactService _Service;

        public PhoneToContactController(
            IPhoneToContactService phoneToContactService
        )
        {
            _Service = phoneToContactService;
        }

        [HttpGet()]
        public ListResponse<PhoneToContact> Get(Scope scope = Scope.Current, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1)
        {
            // Omitted parameters fall back to the current scope, page 1 and a page size of 25.
            var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            pageSortFilter.AddKeywords(keyword);
            return _Service.LoadAll(pageSortFilter);
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id)
        {
            var value = _Service.Get(id);
            // The service signals an unknown id by returning null, which is turned into a 404
            // here.
            if (value == null)
            {
                return NotFound();
            }
            return new JsonResult(value);
        }

        [HttpPost()]
        public PhoneToContact Post([FromBody]PhoneToContact value)
        {
            return _Service.Save(value);
        }

        [HttpPut("{id:guid}")]
        public PhoneToContact Put([FromBody]PhoneToContact value)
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
