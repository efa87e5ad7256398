/*
 * Creates combined scopes. Each CreateScope opens a scope in the external container, then one in
 * the web API container, and wraps the two in a ServiceScopeExt, so disposing the result ends
 * both. ServiceProviderExt and ScopeServiceProviderExt create this factory whenever an
 * IServiceScopeFactory is requested.
 */
#pragma warning disable CS1591
using Microsoft.Extensions.DependencyInjection;

namespace PELDEBEX.Utils.WebApi
{
    public class ServiceScopeFactoryExt : IServiceScopeFactory
    {
        private readonly IServiceScopeFactory _externalServiceScopeFactory;
        private readonly IServiceScopeFactory _webApiServiceScopeFactory;

        public ServiceScopeFactoryExt(IServiceScopeFactory externalServiceScopeFactory,
            IServiceScopeFactory webApiServiceScopeFactory)
        {
            _externalServiceScopeFactory = externalServiceScopeFactory;
            _webApiServiceScopeFactory = webApiServiceScopeFactory;
        }

        public IServiceScope CreateScope()
        {
            var externalServiceScope = _externalServiceScopeFactory.CreateScope();
            var webApiServiceScope = _webApiServiceScopeFactory.CreateScope();
            return new ServiceScopeExt(externalServiceScope, webApiServiceScope);
        }
    }
}
