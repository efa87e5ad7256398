/*
 * Adapts an Autofac lifetime scope to the service-provider interfaces. Requests for the provider
 * itself return this object, and requests for a scope factory get one that nests new scopes under
 * this scope. Anything else resolves from the scope.
 */
using System;
using PELDEBEX.Utils.DependencyInjection;
using Autofac;

namespace PELDEBEX.Utils.AutoFacDependencyInjection
{
	public class ScopeServiceProvider : IExtendServiceProvider
	{
		public ScopeServiceProvider(Autofac.ILifetimeScope scope)
		{
			_scope = scope;
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(IServiceProvider) || serviceType == typeof(IExtendServiceProvider))
			{
				return this;
			}

			if (serviceType == typeof(Microsoft.Extensions.DependencyInjection.IServiceScopeFactory))
			{
				return new ServiceScopeFactory(_scope);
			}

			return _scope.Resolve(serviceType);
		}

		/// <summary>
		/// Named lookup goes straight to Autofac, so an unregistered name throws rather than
		/// returning null.
		/// </summary>
		public T GetService<T>(string serviceName)
		{
			return _scope.ResolveNamed<T>(serviceName);
		}

		private readonly Autofac.ILifetimeScope _scope;
	}
}
