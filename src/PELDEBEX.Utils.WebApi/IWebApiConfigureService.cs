using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace PELDEBEX.Utils.WebApi
{
    /// <summary>
    /// A piece of web set-up: what it adds to the service collection and to the pipeline.
    /// </summary>
    public interface IWebApiConfigureService
    {
        Action<IServiceCollection> ServiceCollectionAction { get; }

        Action<IApplicationBuilder> ApplicationConfigureAction { get; }
    }

    public interface IAuthenticationConfigureService : IWebApiConfigureService
    {
    }

    public interface IAuthorizationConfigureService : IWebApiConfigureService
    {
    }
}
