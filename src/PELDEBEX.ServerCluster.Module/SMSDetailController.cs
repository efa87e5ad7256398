/*
 * Serves SMS detail records over HTTP, and each action only forwards to the injected
 * ISMSDetailService. A list request is turned into a PageSortFilter for LoadAll, a lookup by id
 * goes through Get, and create, update and delete map to Save, Update and Delete.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PELDEBEX.ServerCluster.Module {
    public class SMSDetailController: ControllerBase {
        
        private readonly ISMSDetailService smsDetailService;

        public SMSDetailController(ISMSDetailService smsDetailService) {
            this.smsDetailService = smsDetailService;
        }
        
        [HttpGet]
        public ListResponse<SMSDetail> Get(Scope scope = Scope.All, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1) {
            // Without paging values the request reads page 1 with 25 items. Filters come from the
            // "filter" query key and sorters from "sort".
            PageSortFilter psf = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            psf.AddKeywords(keyword);
            return smsDetailService.LoadAll(psf);
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id) {
            var obj = smsDetailService.Get(id);
            // When the service finds no record for the id, the client gets a 404 instead of a JSON
            // body.
            if (obj == null) {
                return NotFound();
            }
            return new JsonResult(obj);
        }
        
        [HttpPost]
        public SMSDetail Post([FromBody] SMSDetail value) {
            return this.smsDetailService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public SMSDetail Put([FromBody] SMSDetail value) {
            return this.smsDetailService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id) {
            this.smsDetailService.Delete(id);
        }
    }
}
