/*
 * Authentication setup that registers no services and adds no middleware, so requests pass through
 * without any authentication step.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace PELDEBEX.Utils.WebApi
{
    public class EmptyAuthenticationConfigureService : IAuthenticationConfigureService
    {
        public Action<IServiceCollection> ServiceCollectionAction => (services) =>
        {
        };
        public Action<IApplicationBuilder> ApplicationConfigureAction => (app) =>
        {
        };
    }
}
