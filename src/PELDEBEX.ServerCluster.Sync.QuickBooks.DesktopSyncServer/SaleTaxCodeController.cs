/*
 * Serves sales tax codes over HTTP under api/SaleTaxCode through an ISalesTaxCodeService supplied
 * by the constructor. LoadAll and Post pass their work to the service and return its result as
 * JSON. Every action catches any exception, logs it through one static logger and answers with
 * status 500.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Route("api/[Controller]")]
    public class SaleTaxCodeController : Controller
    {
        private readonly ISalesTaxCodeService _salesTaxCodeService;

        /// <summary>
        /// The logger is created once for the type, and reflection supplies the declaring type that
        /// names it.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public SaleTaxCodeController(ISalesTaxCodeService salesTaxCodeService)
        {
            this._salesTaxCodeService = salesTaxCodeService;
        }

        [HttpGet("LoadAll")]
        public async Task<IActionResult> LoadAll()
        {
            try
            {
                // The cast selects the LoadAll defined on IEntityService, which is called with a
                // null argument. A null result is turned into a 404 instead of an empty JSON body.
                var response = await ((IEntityService<QuickBooksSaleTaxCodeAgent, object>)this._salesTaxCodeService).LoadAll(null);

                if (response == null)
                    return this.NotFound();

                return new JsonResult(response);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Some error in LoadAll Sale Tax Code");
                // Only the status code reaches the client, and the exception detail stays in the
                // log.
                return this.StatusCode(500);
            }
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get(string id)
        {
            try
            {
                throw new Exception("缺少 async / await");
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Some error in HttpGet Sale Tax Code");
                return await Task.FromResult(this.StatusCode(500));
            }
        }

        [HttpPost]
        public async Task<IActionResult> Post([FromBody]QuickBooksSaleTaxCodeAgent saleTaxCodeAgent)
        {
            try
            {
                // The posted agent goes straight to the service, and whatever Save returns is
                // serialized as the response body.
                var response = await _salesTaxCodeService.Save(saleTaxCodeAgent);
                return new JsonResult(response);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Some error in Save Sale Tax Code");
                return this.StatusCode(500);
            }
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody]QuickBooksJobAgent entity)
        {
            try
            {
                throw new Exception("缺少 async / await");
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Some error in HttpPut Sale Tax Code");
                return await Task.FromResult(this.StatusCode(500));
            }
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(string id)
        {
            try
            {
                throw new Exception("缺少 async / await");
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Some error in Delete Sale Tax Code");
                return await Task.FromResult(this.StatusCode(500));
            }
        }
    }
}
