/*
 * Pairs a scope from the external container with one from the web API container and disposes both
 * together, external first. Each read of ServiceProvider builds a new ScopeServiceProviderExt over
 * the two scoped providers. Lookups through it prefer the external scope and fall back to the web
 * API one.
 */
#pragma warning disable CS1591
using System;
using Microsoft.Extensions.DependencyInjection;

namespace PELDEBEX.Utils.WebApi
{
    public class ServiceScopeExt : IServiceScope
    {
        private readonly IServiceScope _externalServiceScope;
        private readonly IServiceScope _webApiServiceScope;

        public ServiceScopeExt(IServiceScope externalServiceScope, IServiceScope webApiServiceScope)
        {
            _externalServiceScope = externalServiceScope;
            _webApiServiceScope = webApiServiceScope;
        }

        public void Dispose()
        {
            _externalServiceScope.Dispose();
            _webApiServiceScope.Dispose();
        }

        public IServiceProvider ServiceProvider
        {
            get
            {
                var externalServiceProvider = _externalServiceScope.ServiceProvider;
                var webApiServiceProvider = _webApiServiceScope.ServiceProvider;
                return new ScopeServiceProviderExt(externalServiceProvider, webApiServiceProvider);
            }
        }
    }
}
