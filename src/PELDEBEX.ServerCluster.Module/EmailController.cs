/*
 * Serves email records over HTTP under api/Email and hands every request to the injected
 * IEmailService. The list action first builds a PageSortFilter from query values and the keyword,
 * while the other actions pass an id or request body straight through.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	[Route("api/[Controller]")]
	public class EmailController : ControllerBase {
		private readonly IEmailService emailService;

		public EmailController(IEmailService emailService) {
			this.emailService = emailService;
		}

		[HttpGet]
		public ListResponse<EmailListView> Get(Scope scope = Scope.Default, [ModelBinder(Name = "filter")] IList<Filter> filters = null, string keyword = null, [ModelBinder(Name = "sort")]IList<Sorter> sorters = null, [FromQuery]int pageSize = 25, [FromQuery]int pageNumber = 1) {
			// With no query values, this asks for page 1 of 25 rows in the default scope.
			var pageSortFilter = new PageSortFilter(scope, filters, sorters, pageSize, pageNumber);
			pageSortFilter.AddKeywords(keyword);
			return emailService.LoadAllListView(pageSortFilter);
		}

		[HttpGet("{id:guid}")]
		public IActionResult Get(Guid id) {
			var email = emailService.Get(id);
			// An unknown id yields 404 instead of an empty JSON body.
			if (email == null) {
				return NotFound();
			}
			return new JsonResult(email);
		}
		
		[HttpPost]
		public Email Post([FromBody] Email value) {
			return emailService.Save(value);
		}

		[HttpPut("{id:guid}")]
		public Email Put([FromBody] Email value) {
			return emailService.Update(value);
		}

		[HttpDelete("{id:guid}")]
		public void Delete(Guid id) {
			emailService.Delete(id);
		}		
	}
}
