using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace PELDEBEX.Utils.WebApi.IdentityServer
{
    /// <summary>
    /// Emty configure service
    /// </summary>
    public class EmptyIdentityServerConfigureService : IIdentityServerConfigureService
    {
        ///<inheridoc/>
        public Action<IServiceCollection> ServiceCollectionAction => services => { };

        ///<inheridoc/>
        public Action<IApplicationBuilder> ApplicationConfigureAction => app => { };

        ///<inheridoc/>
        public void Initialize(string issuerUri)
        {
        }
    }
}
