/*
 * Decides authorization requirements of type BasicPolicyRequirement by sending each one to the
 * policy handler that the factory picks for its policy name. It reads the current HttpContext
 * through the accessor and passes it, with the user, to that handler. Requirements of any other
 * type are left untouched for other handlers to decide.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using System.Linq;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi
{
    public class BasicAuthorizationHandler : IAuthorizationHandler
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IAuthorizationPolicyHandlerFactory _authorizationPolicyHandlerFactory;

        public BasicAuthorizationHandler(IAuthorizationPolicyHandlerFactory authorizationPolicyHandlerFactory, IHttpContextAccessor httpContextAccessor)
        {
            _authorizationPolicyHandlerFactory = authorizationPolicyHandlerFactory;
            _httpContextAccessor = httpContextAccessor;
        }

        public Task HandleAsync(AuthorizationHandlerContext context)
        {
            HttpContext httpContext = _httpContextAccessor.HttpContext;

            // Takes a snapshot because Succeed removes the requirement from PendingRequirements,
            // and changing that set while looping over it would break the loop.
            var list = context.PendingRequirements.ToList();
            foreach (var requirement in list)
            {
                var basicPolicy = requirement as BasicPolicyRequirement;
                if (basicPolicy != null)
                {
                    var handler = _authorizationPolicyHandlerFactory.GetAuthorizationPolicyHandler(basicPolicy.PolicyName);
                    // With no matching handler, the requirement stays pending, so authorization
                    // fails unless another handler succeeds it.
                    if (handler != null)
                    {
                        // A false result only skips Succeed and never calls Fail, so another
                        // handler can still approve this requirement.
                        if (handler.Authorize(httpContext, context.User, basicPolicy.PolicyName))
                        {
                            context.Succeed(requirement);
                        }
                    }
                }
            }

            return Task.CompletedTask;
        }
    }
}
