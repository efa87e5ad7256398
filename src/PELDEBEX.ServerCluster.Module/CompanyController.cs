/*
 * Serves company records over HTTP under api/Company. Each action hands its input straight to the
 * injected company service and returns that service's result. Only GET adds its own handling, for
 * a missing record.
 */
using Microsoft.AspNetCore.Mvc;
using System;

namespace PELDEBEX.ServerCluster.Module
{

	[Route("api/[Controller]")]
	public class CompanyController : ControllerBase
	{

		private readonly ICompanyService companyService;

		public CompanyController(ICompanyService companyService)
		{
			this.companyService = companyService;
		}

		[HttpGet("{id:guid}")]
		public IActionResult Get(Guid id)
		{
            var obj = this.companyService.Get(id);
            // When the service finds no company, the response is a 404; otherwise the object is
            // returned as JSON.
            if (obj == null)
			{
				return NotFound();
			}
			return new JsonResult(obj);
		}

		[HttpPost]
		public PELDEBEX.ServerCluster.Module.Company Post([FromBody]PELDEBEX.ServerCluster.Module.Company value)
		{
            return this.companyService.Save(value);
		}

		[HttpPut("{id:guid}")]
		public PELDEBEX.ServerCluster.Module.Company Put(Guid id, [FromBody]PELDEBEX.ServerCluster.Module.Company value)
		{
            return this.companyService.Update(value);
		}

		[HttpDelete("{id:guid}")]
		public void Delete(Guid id)
		{
            // The action returns no body, so the response reports success unless the service
            // throws.
            this.companyService.Delete(id);
		}
	}
}
