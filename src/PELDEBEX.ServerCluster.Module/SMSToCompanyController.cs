/*
 * Serves SMSToCompany records over HTTP and keeps only a reference to the injected
 * ISMSToCompanyService. Listing wraps scope, filters, sorters, paging and the keyword in a
 * PageSortFilter for LoadAll. Single reads use Get, and POST, PUT and DELETE forward their
 * argument to Save, Update and Delete.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PELDEBEX.ServerCluster.Module {
    public class SMSToCompanyController: ControllerBase {
        
        private readonly ISMSToCompanyService smsToCompanyService;

        public SMSToCompanyController(ISMSToCompanyService smsToCompanyService) {
            this.smsToCompanyService = smsToCompanyService;
        }
        
        [HttpGet]
        public ListResponse<SMSToCompany> Get(Scope scope = Scope.All, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1) {
            // If the query leaves paging out, the defaults ask for page 1 with 25 items per page.
            // Filters bind from "filter" and sorters from "sort".
            PageSortFilter psf = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            psf.AddKeywords(keyword);
            return smsToCompanyService.LoadAll(psf);
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id) {
            var obj = smsToCompanyService.Get(id);
            // A record the service cannot find is answered with 404, not with a JSON null.
            if (obj == null) {
                return NotFound();
            }
            return new JsonResult(obj);
        }
        
        [HttpPost]
        public SMSToCompany Post([FromBody] SMSToCompany value) {
            return this.smsToCompanyService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public SMSToCompany Put([FromBody] SMSToCompany value) {
            return this.smsToCompanyService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id) {
            this.smsToCompanyService.Delete(id);
        }
    }
}
