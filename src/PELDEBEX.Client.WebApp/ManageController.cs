/*
 * Exposes process-control API endpoints. A PUT asks the injected process manager to stop and
 * replies 202 on success or 500 on an exception. A GET reports the process as running.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.WebApp
{
    [ApiController]
    [Route("api/[controller]")]
    public class ManageController: Controller
    {
        private readonly ILogger _logger;
        private readonly IProcessManageService _processManageService;

        public ManageController(IProcessManageService processManageService)
        {
            // The logger is named after the declaring type found by reflection; the ?. operator
            // yields null instead of throwing when no method info is available.
            _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            _processManageService = processManageService;
        }

        [HttpPut("closeprocess")]
        public async Task<IActionResult> CloseProcess()
        {
            _logger.LogInformation("Received info close process");
            try
            {
                // Stop runs on a thread-pool thread; an exception it throws surfaces at this await
                // and is turned into a 500 below.
                await Task.Run(() => _processManageService.Stop());

                return StatusCode(202);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error while closing process");
                return StatusCode(500);
            }
        }

        [HttpGet("isRunning")]
        public IActionResult IsRunning()
        {
            // Returns true unconditionally, so any reply at all is the signal that the host
            // answers.
            return new JsonResult(true);
        }
    }
}
