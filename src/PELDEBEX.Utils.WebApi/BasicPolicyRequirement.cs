/*
 * Carries a policy name from BasicAuthorizationPolicyProvider to BasicAuthorizationHandler, which
 * uses it to pick the policy handler.
 */
using Microsoft.AspNetCore.Authorization;

namespace PELDEBEX.Utils.WebApi
{
    public class BasicPolicyRequirement : IAuthorizationRequirement
    {
        private readonly string _policyName;
        public BasicPolicyRequirement(string policyName)
        {
            this._policyName = policyName;
        }
        public string PolicyName => _policyName;
    }
}
