/*
 * Builds an Autofac container once from the given builder and serves resolutions from it. Requests
 * for IServiceProvider return this object, and requests for IServiceScopeFactory get a factory
 * rooted at the container.
 */
using System;
using PELDEBEX.Utils.DependencyInjection;
using Autofac;

namespace PELDEBEX.Utils.AutoFacDependencyInjection
{
	public class ServiceProvider : IExtendServiceProvider
	{
		public ServiceProvider(Autofac.ContainerBuilder containerBuilder)
		{
			_container = containerBuilder.Build();
		}

		public object GetService(Type serviceType)
		{
			// Unlike ScopeServiceProvider, a request for IExtendServiceProvider is not answered
			// here and falls through to the container.
			if (serviceType == typeof(IServiceProvider))
			{
				return this;
			}

			if (serviceType == typeof(Microsoft.Extensions.DependencyInjection.IServiceScopeFactory))
			{
				return new ServiceScopeFactory(_container);
			}

			return _container.Resolve(serviceType);
		}

		public T GetService<T>(string serviceName)
		{
			return _container.ResolveNamed<T>(serviceName);
		}

		private readonly Autofac.IContainer _container;
	}
}
