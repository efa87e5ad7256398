/*
 * The factory picks the handler for a policy name, and that handler's Authorize decides the
 * request from its context and user.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Http;

namespace PELDEBEX.Utils.WebApi
{
    /// <summary>
    /// Decides a named policy for one request.
    /// </summary>
    public interface IAuthorizationPolicyHandler
    {
        bool CanHandle(string policyName);

        bool Authorize(HttpContext httpContext, ClaimsPrincipal user, string policyName);
    }

    public interface IAuthorizationPolicyHandlerFactory
    {
        IAuthorizationPolicyHandler GetAuthorizationPolicyHandler(string policyName);
    }
}
