/*
 * Exposes sign-in, sign-out and token refresh over HTTP by handing each request to the account
 * service and turning the outcome into a response. Login and RefreshToken build the loopback
 * address of this server and pass it with the caller's input, then return the service's token as
 * the body. Logout takes the user and client ids from the execution context rather than from the
 * request.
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
    /// <summary>
    /// Same contract as UserAccountController for the second client application, but every action
    /// needs the "DrataLorApiPolicy" policy unless marked AllowAnonymous.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(Policy = "DrataLorApiPolicy")]
    public class DrataLorUserAccountController : Controller
    {
        private readonly ILogger _logger;
        private readonly IDrataLorUserAccountService _drataLorUserAccountService;
        private readonly IExecutionContextService _executionContextService;

        public DrataLorUserAccountController(IDrataLorUserAccountService drataLorUserAccountService, IExecutionContextService executionContextService)
        {
            // The logger category is the declaring type of the running constructor, which is this
            // controller; the null-conditional keeps a null method from throwing here.
            _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            _drataLorUserAccountService = drataLorUserAccountService;
            _executionContextService = executionContextService;
        }

        [AllowAnonymous]
        [HttpPost("login")]
        public async Task<IActionResult> Login(
            [NotDefaultRequired, FromBody] Credential credential)
        {
            string currentUrl = $"{HttpContext.Request.Scheme}://127.0.0.1:{HttpContext.Connection.LocalPort}";

            try
            {

                var token = await _drataLorUserAccountService.Login(currentUrl, credential);
                return new ObjectResult(token);
            }
            catch (Exception ex)
            {
                // Every failure becomes a bare 401, whether it is a rejected credential or a token
                // server that cannot be reached; the detail goes only to the log.
                _logger.LogError(ex, "Login failed.");
                return StatusCode(401);
            }
        }

        [HttpPost("logout")]
        public async Task Logout()
        {
            var executionContext = _executionContextService.GetExecutionContext();
            // Nothing in the request chooses which session ends, since both ids come from the
            // current caller's context.
            await _drataLorUserAccountService.Logout(executionContext.UserId, executionContext.ClientId);
        }

        [AllowAnonymous]
        [HttpPost("RefreshToken")]
        public async Task<IActionResult> RefreshToken(
            [FromBody, NotDefaultRequired]string refreshToken)
        {
            try
            {
                string currentUrl = $"{HttpContext.Request.Scheme}://127.0.0.1:{HttpContext.Connection.LocalPort}";
                var token = await _drataLorUserAccountService.RefreshToken(currentUrl, refreshToken);
                return new ObjectResult(token);

            }
            catch (Exception)
            {
                // Unlike Login, this drops the exception without logging, so a failed refresh
                // leaves no trace here.
                return StatusCode(401);

            }

        }
    }
}
