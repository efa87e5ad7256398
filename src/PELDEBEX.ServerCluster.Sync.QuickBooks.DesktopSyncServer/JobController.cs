/*
 * Exposes job records over HTTP under api/Job, where each action passes its route or body values
 * to the injected IJobService and turns the outcome into a response. A thrown exception is logged
 * and becomes a bare 500. Search and Get turn a null result into 404, while Post and Put send
 * whatever the service returns as JSON. Delete returns 200 with no body once the service call
 * completes.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{

    using System;
    using System.Reflection;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Logging;
    using PELDEBEX.Utils.Common;

    [Route("api/[Controller]")]
    public class JobController : Controller
    {
        /// <summary>
        /// One logger per type, named after the declaring class found by reflection and shared by
        /// every request.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IJobService jobService;

        public JobController(IJobService jobService)
        {
            this.jobService = jobService;
        }

        /// <summary>
        /// The datetime constraint makes a segment that does not parse as a date fail to match this
        /// route, so Search is not called for it.
        /// </summary>
        [HttpGet("Search/{modifiedAfter:datetime}")]
        public async Task<IActionResult> Search(DateTime modifiedAfter)
        {
            Logger.LogInformation($"Search from {modifiedAfter}");
            try
            {
                var response = await this.jobService.LoadAllHeader(modifiedAfter);

                // A null result from the service becomes 404, not an empty JSON body.
                if (response == null)
                {
                    return NotFound();
                }

                return new JsonResult(response);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "JobController");
                return StatusCode(500);
            }
        }

        /// <summary>
        /// The literal Search segment keeps Search/{date} from being bound here as an id.
        /// </summary>
        [HttpGet("{id}")]
        public async Task<IActionResult> Get(string id)
        {
            try
            {
                var response = await this.jobService.Get(id);

                if (response == null)
                {
                    return NotFound();
                }

                return new JsonResult(response);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "JobController");
                return StatusCode(500);
            }
        }

        [HttpPost]
        public async Task<IActionResult> Post([FromBody]QuickBooksJobAgent qbcustomer)
        {
            // These lines sit outside the try, so they must not throw on a missing or unbindable body.
            Logger.LogInformation("Id : " + qbcustomer?.Id);
            Logger.LogInformation("PayerName: " + qbcustomer?.JobName);

            try
            {
                // There is no null check here, so whatever Save returns, including null, is
                // written as JSON.
                var response = await this.jobService.Save(qbcustomer);
                return new JsonResult(response);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "JobController");
                return StatusCode(500);
            }
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody]QuickBooksJobAgent entity)
        {
            Logger.LogInformation("Customer: " + entity?.JobName);
            try
            {
                var response = await this.jobService.Update(entity);
                return new JsonResult(response);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "CustomerController");
                return StatusCode(500);
            }
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(string id)
        {
            try
            {
                // Success does not depend on the id existing; only an exception from the service
                // turns this into a 500.
                await this.jobService.Delete(id);
                return StatusCode(200);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "JobController");
                return StatusCode(500);
            }
        }
    }
}
