/*
 * Registers the policy-based authorization pieces with the service container: the policy handler
 * and check service factory instances, an HttpContext accessor, BasicAuthorizationHandler and
 * BasicAuthorizationPolicyProvider. It adds no middleware of its own.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace PELDEBEX.Utils.WebApi
{
    public class PolicyAuthorizationConfigureService : IAuthorizationConfigureService
    {
        private readonly IAuthorizationPolicyHandlerFactory _authorizationPolicyHandlerFactory;
        private readonly IAuthorizationCheckServiceFactory _authorizationCheckServiceFactory;

        public PolicyAuthorizationConfigureService(IAuthorizationPolicyHandlerFactory authorizationPolicyHandlerFactory, IAuthorizationCheckServiceFactory authorizationCheckServiceFactory)
        {
            this._authorizationPolicyHandlerFactory = authorizationPolicyHandlerFactory;
            this._authorizationCheckServiceFactory = authorizationCheckServiceFactory;
        }

        public Action<IServiceCollection> ServiceCollectionAction => (services) =>
        {
            // Registers the given instances, so the handler and provider resolved later share the
            // same factory objects.
            services.AddSingleton<IAuthorizationPolicyHandlerFactory>(_authorizationPolicyHandlerFactory);
            services.AddSingleton<IAuthorizationCheckServiceFactory>(_authorizationCheckServiceFactory);
            // BasicAuthorizationHandler needs this accessor to get the HttpContext that it passes
            // to the policy handlers.
            services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();

            services.AddSingleton<IAuthorizationHandler, BasicAuthorizationHandler>();
            // Replaces how policy names are resolved, so any name a policy handler accepts becomes
            // a policy without being declared in advance.
            services.AddSingleton<IAuthorizationPolicyProvider, BasicAuthorizationPolicyProvider>();
        };

        public Action<IApplicationBuilder> ApplicationConfigureAction => (app) =>
        {
        };
    }
}
