/*
 * Owns a new child Autofac lifetime scope, started from a container or from an existing scope, so
 * disposing this object ends that child scope.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Autofac;

namespace PELDEBEX.Utils.AutoFacDependencyInjection
{
	public class ServiceScope : IServiceScope
	{
		public ServiceScope(Autofac.IContainer container)
		{
			_lifetimeScope = container.BeginLifetimeScope();
		}

		public ServiceScope(Autofac.ILifetimeScope scope)
		{
			_lifetimeScope = scope.BeginLifetimeScope();
		}

		public void Dispose()
		{
			_lifetimeScope.Dispose();
		}

		/// <summary>
		/// Each read creates a new provider wrapper over the same child scope.
		/// </summary>
		public IServiceProvider ServiceProvider => new ScopeServiceProvider(_lifetimeScope);

		private readonly Autofac.ILifetimeScope _lifetimeScope;
	}
}
