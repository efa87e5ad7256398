/*
 * ASP.NET Core MVC controller that exposes QuickBooks account operations over HTTP and hands the
 * work to an injected IAccountService. LoadAll and Post await the service, return its result as
 * JSON, and turn any exception into a logged, bare 500 response. All handlers log through one
 * static logger shared by every instance.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// The [Controller] token is replaced by the class name without its Controller suffix, so
    /// loading all accounts is GET api/Account/LoadAll.
    /// </summary>
    [Route("api/[Controller]")]
    public class AccountController : Controller
    {
        #region Constructors

        /// <summary>
        /// The service comes from dependency injection and is the only per-instance state.
        /// </summary>
        public AccountController(IAccountService accountService)
        {
            this.accountService = accountService;
        }

        #endregion

        #region Service Action Methods

        [HttpGet("LoadAll")]
        public async Task<IActionResult> LoadAll()
        {
            try
            {
                var Payloads = await accountService.LoadAll().ConfigureAwait(false);
                // Only null maps to 404; an empty collection is not null and is sent back as JSON.
                if (Payloads == null)
                    return NotFound();
                else
                    return new JsonResult(Payloads);
            }
            catch (Exception exc)
            {
                logger.LogError(exc, LogUtilties.FormatLogStackEntry(MethodBase.GetCurrentMethod()));
                // The client gets only the status code; the exception details stay in the log.
                return StatusCode(500);
            }
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> Get(string id)
        {
            try
            {
                throw new Exception("not yet implented!");
            }
            catch (Exception exc)
            {
                logger.LogError(exc, "Error getting task!");
                return await Task.FromResult(StatusCode(500));
            }
        }

        /// <summary>
        /// POST api/Account binds the JSON body to QuickBooksAccountAgent; unlike LoadAll, whatever
        /// Save returns, null included, is sent back as JSON.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> Post([FromBody]QuickBooksAccountAgent accountAgent)
        {
            try
            {
                var Payload = await accountService.Save(accountAgent).ConfigureAwait(false);
                return new JsonResult(Payload);
            }
            catch (Exception exc)
            {
                logger.LogError(exc, LogUtilties.FormatLogStackEntry(MethodBase.GetCurrentMethod()));
                return StatusCode(500);
            }
        }

        [HttpPut]
        public async Task<IActionResult> Put([FromBody]QuickBooksJobAgent entity)
        {
            try
            {
                throw new Exception("not yet implented!");
            }
            catch (Exception exc)
            {
                logger.LogError(exc, "Error updating Task!");
                return await Task.FromResult(StatusCode(500));
            }
        }

        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(string id)
        {
            try
            {
                throw new Exception("not yet implented!");
            }
            catch (Exception exc)
            {
                logger.LogError(exc, "Error deleting task!");
                return await Task.FromResult(StatusCode(500));
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Static so that one logger per type serves every request, since the framework creates a
        /// new controller for each request by default.
        /// </summary>
        private static readonly Microsoft.Extensions.Logging.ILogger logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IAccountService accountService;

        #endregion
    }
}
