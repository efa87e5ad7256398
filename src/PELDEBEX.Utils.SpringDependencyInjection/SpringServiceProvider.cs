/*
 * Adapts a Spring.NET application context to the Microsoft.Extensions.DependencyInjection service
 * provider contract. Requests for IServiceProvider return the provider itself, requests for
 * IServiceScopeFactory get a new factory wrapping it, and other types are looked up by type in the
 * context. Every scope created through the factory shares this same provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using PELDEBEX.Utils.DependencyInjection;
using Spring.Context;
using Spring.Objects.Factory;

namespace PELDEBEX.Utils.SpringDependencyInjection
{
    public class ServiceScope : IServiceScope
    {
        public ServiceScope(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// The scope holds only a reference to the shared provider, so disposing it releases
        /// nothing.
        /// </summary>
        public void Dispose()
        {

        }
        public IServiceProvider ServiceProvider => _serviceProvider;

        private readonly IServiceProvider _serviceProvider;
    }

    public class ServiceScopeFactory : IServiceScopeFactory
    {
        public ServiceScopeFactory(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }
        public IServiceScope CreateScope()
        {
            return new ServiceScope(_serviceProvider);
        }

        private readonly IServiceProvider _serviceProvider;
    }

    public class SpringServiceProvider : IExtendServiceProvider
    {
        public SpringServiceProvider(IApplicationContext ctx)
        {
            _ctx = ctx;
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IServiceProvider))
            {
                return this;
            }

            if( serviceType == typeof( IServiceScopeFactory ) )
            {
                return new ServiceScopeFactory( this );
            }

            // The context must also implement IListableObjectFactory, or this cast throws.
            IDictionary<string, object> objs = ((IListableObjectFactory)_ctx).GetObjectsOfType(serviceType);
            // With several matches, the first object whose name ends in "Impl" is returned; if
            // none does, the method falls through to null.
            if (objs.Count > 1)
            {
                foreach (KeyValuePair<string, object> item in objs)
                {
                    if (item.Key.EndsWith("Impl") || item.Key.EndsWith("_Impl"))
                    {
                        return item.Value;
                    }
                }
            }
            else if (objs.Count > 0)
            {
                // A single match is returned whatever its name.
                return objs.Values.ToList()[0];
            }

            return null;
        }

        public T GetService<T>(string serviceName)
        {
            // Looks up by object name, so the type-matching rules above do not apply.
            return ((IObjectFactory)_ctx).GetObject<T>(serviceName);
        }

        private readonly IApplicationContext _ctx;
    }
}
