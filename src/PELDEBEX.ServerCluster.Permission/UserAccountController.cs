/*
 * Handles sign-in, sign-out and token refresh for one client application by delegating to its
 * account service. Login and RefreshToken accept anonymous callers. Both pass the loopback address
 * of this server with the caller's input and return the token the service produces as the body.
 * Logout works from the execution context of the current request, so it reads no body.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.WebApi;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Permission
{
    [ApiController]
    [Route("api/[controller]")]
    public class UserAccountController : Controller
    {
        private readonly ILogger _logger;
        private readonly IJalneLixUserAccountService _jalneLixUserAccountService;
        private readonly IExecutionContextService _executionContextService;

        public UserAccountController(IJalneLixUserAccountService jalneLixUserAccountService, IExecutionContextService executionContextService)
        {
            // The category comes from the declaring type of this constructor, so log entries are
            // filed under this controller.
            _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            _jalneLixUserAccountService = jalneLixUserAccountService;
            _executionContextService = executionContextService;
        }

        [AllowAnonymous]
        [HttpPost("login")]
        public async Task<IActionResult> Login(
            [NotDefaultRequired, FromBody] Credential credential)
        {
            // The token server is this server: the service posts to it on the loopback address at
            // the port that the request came in on, never to the host that the request names.
            string currentUrl = $"{HttpContext.Request.Scheme}://127.0.0.1:{HttpContext.Connection.LocalPort}";

            try
            {
                var token = await _jalneLixUserAccountService.Login(currentUrl, credential);

                return new ObjectResult(token);
            }
            catch (Exception ex)
            {
                // Any exception, not just a wrong password, ends as an empty 401; only the log
                // records the cause.
                _logger.LogError(ex, "Login failed.");
                return StatusCode(401);
            }
        }

        [HttpPost("logout")]
        public async Task Logout()
        {
            // The ids of the session to end come from the caller's context, not from the request.
            var executionContext = _executionContextService.GetExecutionContext();
            await _jalneLixUserAccountService.Logout(executionContext.UserId, executionContext.ClientId);
        }

        [AllowAnonymous]
        [HttpPost("RefreshToken")]
        public async Task<IActionResult> RefreshToken(
            [FromBody, NotDefaultRequired]string refreshToken)
        {
            try
            {
                // This address is built inside the try, so a failure while reading the connection
                // also becomes a 401, unlike in Login.
                string currentUrl = $"{HttpContext.Request.Scheme}://127.0.0.1:{HttpContext.Connection.LocalPort}";
                var token = await _jalneLixUserAccountService.RefreshToken(currentUrl, refreshToken);
                return new ObjectResult(token);
            }
            catch (Exception)
            {
                // The exception is discarded without logging.
                return StatusCode(401);
            }
        }
    }
}
