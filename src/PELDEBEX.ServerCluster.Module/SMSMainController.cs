/*
 * Serves SMSMain records over HTTP as a thin pass-through to the injected ISMSMainService. A list
 * query becomes a PageSortFilter for LoadAll, a single fetch goes through Get, and writes and
 * deletes go to Save, Update and Delete.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PELDEBEX.ServerCluster.Module {
    public class SMSMainController: ControllerBase {
        
        private readonly ISMSMainService smsMainService;

        public SMSMainController(ISMSMainService smsMainService) {
            this.smsMainService = smsMainService;
        }
        
        [HttpGet]
        public ListResponse<SMSMain> Get(Scope scope = Scope.All, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1) {
            // Missing paging parameters default to page 1 with 25 items. Filters bind from
            // "filter" and sorters from "sort".
            PageSortFilter psf = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            psf.AddKeywords(keyword);
            return smsMainService.LoadAll(psf);
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id) {
            var obj = smsMainService.Get(id);
            // A null lookup turns into an HTTP 404 and is not serialised as an empty result.
            if (obj == null) {
                return NotFound();
            }
            return new JsonResult(obj);
        }
        
        [HttpPost]
        public SMSMain Post([FromBody] SMSMain value) {
            return this.smsMainService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public SMSMain Put([FromBody] SMSMain value) {
            return this.smsMainService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id) {
            this.smsMainService.Delete(id);
        }
    }
}
