/*
 * Serves the older sign-in flow synchronously. Login hands the credential to the permission
 * service, copies the session values held in the request context into response headers, and
 * returns the user as the body. Logout and KeepAlive only forward to the service, and KeepAlive
 * returns the service's time value as the body.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Security.Authentication;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    /// Legacy endpoints; a bad credential here answers 401 and
    /// session details go back as response headers.
    /// </summary>
    [Route("api/[controller]")]
    public class PermissionController : ControllerBase
    {
        private readonly IPermissionService _permissionService;

        public PermissionController(IPermissionService permissionService)
        {
            _permissionService = permissionService;
        }

        /// <summary>
        /// This class has no ApiController attribute, so the body source is named explicitly and
        /// invalid model state does not get an automatic 400.
        /// </summary>
        [AllowAnonymous]
        [HttpPost("Login")]
        public IActionResult Login([FromBody]LoginCredential credential)
        {
            try
            {
                // Only InvalidCredentialException becomes a 401; any other exception from the
                // service or from the header code propagates out of the action.
                var user = _permissionService.Login(credential);
                var response = HttpContext.Response;

                const string HEADER_UPLOAD_GUID = "VFF_UPLOAD_GUID";
                Utils.Common.ContextHeader.AddHeader(ContextHeader.COOKIE_AUTH, HEADER_UPLOAD_GUID);

                response.Headers.Add(ContextHeader.COOKIE_AUTH, ContextHeader.GetHeader<string>(ContextHeader.COOKIE_AUTH));
                response.Headers.Add(ContextHeader.COOKIE_SESSION, ContextHeader.GetHeader<string>(ContextHeader.COOKIE_SESSION));
                response.Headers.Add(ContextHeader.COOKIE_CLIENT, ContextHeader.GetHeader<string>(ContextHeader.COOKIE_CLIENT));
                // The user id is read as a Guid and turned into text for the header, while the
                // other three values are read as strings.
                response.Headers.Add(ContextHeader.COOKIE_USER, ContextHeader.GetHeader<System.Guid>(ContextHeader.COOKIE_USER).ToString());
                return Ok(user);
            }
            catch (InvalidCredentialException ex)
            {
                // Returns 401 for a bad credential; the body is the exception's message alone, which
                // the desktop client shows on its sign-in form.
                return StatusCode(401, ex.Message);
            }
        }

        [HttpPost("Logout")]
        public IActionResult Logout()
        {
            _permissionService.Logout();
            return Ok();
        }

        [HttpGet("KeepAlive")]
        public System.DateTime KeepAlive()
        {
            // The DateTime is serialized directly as the response body.
            return _permissionService.KeepAlive();
        }
    }
}
