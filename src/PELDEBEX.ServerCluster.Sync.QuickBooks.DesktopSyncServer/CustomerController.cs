/*
 * Exposes customer search and save over HTTP under the controller's route, handing each request to
 * the injected customer service. Search reads customers changed after a given date, and Post saves
 * a customer sent as JSON. Both actions log the request, return the service result as JSON, and
 * turn any exception into a logged 500.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    using System;
    using System.Reflection;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Logging;
    using Utils.Common;

    [Route("api/[Controller]")]
    public class CustomerController : Controller
    {
        private readonly ICustomerService customerService;
        /// <summary>
        /// Static, so one logger is created for the class and shared by every request; its category
        /// comes from the declaring type via reflection.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public CustomerController(ICustomerService customerService)
        {
            this.customerService = customerService;
        }

        /// <summary>
        /// The datetime constraint keeps a segment that does not parse as a date from matching this
        /// action, so routing turns it away before the method runs.
        /// </summary>
        [HttpGet("Search/{modifiedAfter:datetime}")]
        public async Task<IActionResult> Search(DateTime modifiedAfter)
        {
            Logger.LogInformation($"Begin GET Search/{modifiedAfter} request in Quickbooks.");

            try
            {
                var result = await this.customerService.LoadAllHeader(modifiedAfter);

                // Only null maps to 404; any non-null result, however empty, is serialized as
                // JSON.
                if (result == null)
                {
                    return this.NotFound();
                }

                return new JsonResult(result);
            }
            catch (Exception exception)
            {
                Logger.LogError(exception, "Controller call to delete by id");
                // The 500 has no body, so the exception details exist only in the log.
                return this.StatusCode(500);
            }
        }
        [HttpPost]
        public async Task<IActionResult> Post([FromBody] QuickBooksCommonCustomerAgent quickBooksCommonCustomerAgent)
        {
            // This line runs before the try block, so it must not throw on a missing or unparsable
            // body; the catch below would not handle it.
            Logger.LogInformation($"Begin POST Search/ request in Quickbooks for customer {quickBooksCommonCustomerAgent?.FullName}");
            
            try
            {
                // Unlike Search, the saved result is returned as JSON with no null check.
                var result = await this.customerService.Save(quickBooksCommonCustomerAgent);

                return new JsonResult(result);
            }
            catch (Exception exception)
            {
                Logger.LogError(exception, "Controller call to insert new Customer.");
                return this.StatusCode(500);
            }
        }

    }
}
