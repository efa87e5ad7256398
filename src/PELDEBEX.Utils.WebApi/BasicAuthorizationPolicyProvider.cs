/*
 * Builds authorization policies on demand from their names. A name that some registered policy
 * handler accepts becomes a policy with one BasicPolicyRequirement for that name, which
 * BasicAuthorizationHandler later decides. Any other name falls back to a policy that only
 * requires an authenticated user.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Options;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi
{
    public class BasicAuthorizationPolicyProvider : IAuthorizationPolicyProvider
    {
        private readonly IAuthorizationPolicyHandlerFactory _authorizationPolicyHandlerFactory;
        public BasicAuthorizationPolicyProvider(IAuthorizationPolicyHandlerFactory authorizationPolicyHandlerFactory)
        {
            this._authorizationPolicyHandlerFactory = authorizationPolicyHandlerFactory;
        }

        public Task<AuthorizationPolicy> GetPolicyAsync(string policyName)
        {
            // The handler is looked up here only to test whether the name is known. The actual
            // check happens later, when BasicAuthorizationHandler looks it up again.
            var handler = this._authorizationPolicyHandlerFactory.GetAuthorizationPolicyHandler(policyName);
            if (handler != null)
            {
                var policyBuilder = new AuthorizationPolicyBuilder();
                policyBuilder.AddRequirements(new BasicPolicyRequirement(policyName));

                return Task.FromResult(policyBuilder.Build());
            }

            // An unknown policy name is not rejected and gets the authenticated-user-only default
            // instead.
            return GetDefaultPolicyAsync();
        }

        public Task<AuthorizationPolicy> GetDefaultPolicyAsync()
        {
            var policyBuilder = new AuthorizationPolicyBuilder();
            policyBuilder.RequireAuthenticatedUser();
            return Task.FromResult(policyBuilder.Build());
        }
    }
}
