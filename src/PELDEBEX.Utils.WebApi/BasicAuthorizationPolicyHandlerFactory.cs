/*
 * Picks the policy handler for a policy name by asking each registered handler, in list order,
 * whether it can handle that name.
 */
using System.Collections.Generic;

namespace PELDEBEX.Utils.WebApi
{
    public class BasicAuthorizationPolicyHandlerFactory : IAuthorizationPolicyHandlerFactory
    {
        private readonly IList<IAuthorizationPolicyHandler> _authorizationPolicyHandlers;

        public BasicAuthorizationPolicyHandlerFactory(IList<IAuthorizationPolicyHandler> authorizationPolicyHandlers)
        {
            this._authorizationPolicyHandlers = authorizationPolicyHandlers;
        }

        public IAuthorizationPolicyHandler GetAuthorizationPolicyHandler(string policyName)
        {
            foreach (var handler in this._authorizationPolicyHandlers)
            {
                // The first handler that accepts the name wins, so list order decides between
                // overlapping handlers.
                if (handler.CanHandle(policyName))
                {
                    return handler;
                }
            }
            // Returns null rather than throwing, and both the handler and the policy provider
            // check for this.
            return null;
        }
    }
}
