/*
 * Creates service scopes nested either under the root container or under a parent lifetime scope,
 * depending on which constructor was used.
 */
using Microsoft.Extensions.DependencyInjection;
using Autofac;

namespace PELDEBEX.Utils.AutoFacDependencyInjection
{
	public class ServiceScopeFactory : IServiceScopeFactory
	{
		public ServiceScopeFactory(Autofac.IContainer container)
		{
			_container = container;
		}

		public ServiceScopeFactory(Autofac.ILifetimeScope scope)
		{
			_scope = scope;
		}

		public IServiceScope CreateScope()
		{
			// Each constructor sets only one of the two fields, so this null check picks the
			// parent for the new scope.
			if (_container != null)
			{
				return new ServiceScope(_container);
			}
			else
			{
				return new ServiceScope(_scope);
			}
		}

		private readonly Autofac.IContainer _container;
		private readonly Autofac.ILifetimeScope _scope;
	}
}
