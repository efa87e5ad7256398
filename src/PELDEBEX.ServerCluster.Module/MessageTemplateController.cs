/*
 * Serves message templates over HTTP and hands every request to the injected
 * IMessageTemplateService. List queries are packed into a PageSortFilter and sent to LoadAll, and
 * single reads go through Get. Create, update and delete pass their argument straight to Save,
 * Update and Delete. The controller keeps no state apart from that service reference.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PELDEBEX.ServerCluster.Module {
    public class MessageTemplateController: ControllerBase {
        
        private readonly IMessageTemplateService messageTemplateService;

        public MessageTemplateController(IMessageTemplateService messageTemplateService) {
            this.messageTemplateService = messageTemplateService;
        }
        
        [HttpGet]
        public ListResponse<MessageTemplate> Get(Scope scope = Scope.All, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")] IList<Sorter> sorters = null, [FromQuery] int pageSize = 25, [FromQuery] int pageNumber = 1) {
            // When the query sets no paging, the defaults give 25 items from page 1. Filters bind
            // from the query key "filter" and sorters from "sort".
            PageSortFilter psf = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
            psf.AddKeywords(keyword);
            return messageTemplateService.LoadAll(psf);
        }

        [HttpGet("{id:guid}")]
        public IActionResult Get(Guid id) {
            var obj = messageTemplateService.Get(id);
            // A null result from the service becomes an HTTP 404 instead of a JSON body.
            if (obj == null) {
                return NotFound();
            }
            return new JsonResult(obj);
        }
        
        [HttpPost]
        public MessageTemplate Post([FromBody] MessageTemplate value) {
            return this.messageTemplateService.Save(value);
        }

        [HttpPut("{id:guid}")]
        public MessageTemplate Put([FromBody] MessageTemplate value) {
            return this.messageTemplateService.Update(value);
        }

        [HttpDelete("{id:guid}")]
        public void Delete(Guid id) {
            this.messageTemplateService.Delete(id);
        }
    }
}
