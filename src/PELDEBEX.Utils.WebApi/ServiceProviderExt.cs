/*
 * Two IServiceProvider wrappers that look a service up in an external container first and fall
 * back to the web API container. ServiceProviderExt is the root wrapper, and its web API provider
 * is set later. ScopeServiceProviderExt is the per-scope wrapper that ServiceScopeExt hands out.
 * Asking either one for IServiceProvider returns the wrapper itself. Asking for
 * IServiceScopeFactory returns a ServiceScopeFactoryExt that pairs both containers' factories, so
 * scopes span both containers.
 */
#pragma warning disable CS1591
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace PELDEBEX.Utils.WebApi
{
    public class ScopeServiceProviderExt : IServiceProvider
    {
        private readonly IServiceProvider _externalServiceProvider;
        private readonly IServiceProvider _webApiServiceProvider;

        public ScopeServiceProviderExt(IServiceProvider externalServiceProvider, IServiceProvider webApiServiceProvider)
        {
            _webApiServiceProvider = webApiServiceProvider;
            _externalServiceProvider = externalServiceProvider;
        }

        public object GetService(Type serviceType)
        {
            // Returning the wrapper means code that resolves the provider keeps using the merged
            // lookup rather than a single container.
            if (serviceType == typeof(IServiceProvider))
            {
                return this;
            }

            // Scopes built from the combined factory wrap one scope from each container.
            if (serviceType == typeof(IServiceScopeFactory))
            {
                var externalServiceScopeFactory =
                    (IServiceScopeFactory)_externalServiceProvider.GetService(typeof(IServiceScopeFactory));
                var webApiServiceScopeFactory =
                    (IServiceScopeFactory)_webApiServiceProvider.GetService(typeof(IServiceScopeFactory));
                return new ServiceScopeFactoryExt(externalServiceScopeFactory, webApiServiceScopeFactory);
            }

            try
            {
                // An exception from the external container is swallowed, and the lookup falls
                // through to the web API container.
                var service = _externalServiceProvider.GetService(serviceType);
                if (service != null)
                {
                    // An object array is treated as a resolved collection. A non-empty array is
                    // returned as a List<object>; an empty one falls through, so the web API
                    // container gets a chance to supply the service.
                    var list = service as object[];
                    if (list != null)
                    {
                        var enumerableService = list.ToList();
                        if (enumerableService.Count != 0)
                            return enumerableService;
                    }
                    else
                    {
                        return service;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            // Returns null when neither container has the service or the web API provider is null.
            return _webApiServiceProvider?.GetService(serviceType);
        }
    }

    public class ServiceProviderExt : IServiceProviderExt
    {
        private readonly PELDEBEX.Utils.DependencyInjection.IExtendServiceProvider _externalServiceProvider;

        /// <summary>
        /// Null until the web API container is built. Until then, lookups reach only the external
        /// container, and requests for IServiceScopeFactory return the external factory alone.
        /// </summary>
        private IServiceProvider _webApiServiceProvider;
        public IServiceProvider WebApiServiceProvider { get => _webApiServiceProvider;
            set { _webApiServiceProvider = value; }
        }

        public ServiceProviderExt(PELDEBEX.Utils.DependencyInjection.IExtendServiceProvider externalServiceProvider)
        {
            _externalServiceProvider = externalServiceProvider;
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IServiceProvider))
            {
                return this;
            }

            if (serviceType == typeof(IServiceScopeFactory))
            {
                var externalServiceScopeFactory =
                    (IServiceScopeFactory)_externalServiceProvider.GetService(typeof(IServiceScopeFactory));
                if (WebApiServiceProvider == null)
                    return externalServiceScopeFactory;
                var webApiServiceScopeFactory =
                    (IServiceScopeFactory)WebApiServiceProvider.GetService(typeof(IServiceScopeFactory));
                return new ServiceScopeFactoryExt(externalServiceScopeFactory, webApiServiceScopeFactory);
            }

            try
            {
                var service = _externalServiceProvider.GetService(serviceType);
                if (service != null)
                {
                    var list = service as object[];
                    if (list != null)
                    {
                        var enumerableService = list.ToList();
                        if (enumerableService.Count != 0)
                            return enumerableService;
                    }
                    else
                    {
                        return service;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return WebApiServiceProvider?.GetService(serviceType);
        }

        /// <summary>
        /// Named lookups go only to the external container.
        /// </summary>
        public T GetService<T>(string serviceName)
        {
            return _externalServiceProvider.GetService<T>(serviceName);
        }

        /// <summary>
        /// Disposes only the web API container; the external provider is not disposed here.
        /// </summary>
        public void Dispose()
        {
            (WebApiServiceProvider as IDisposable)?.Dispose();
        }
    }
}
