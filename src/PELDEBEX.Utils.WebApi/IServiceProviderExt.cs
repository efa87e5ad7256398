/*
 * Service provider with added lookup by service name and a settable Web API service provider.
 */
using System;

namespace PELDEBEX.Utils.WebApi {
    public interface IServiceProviderExt : IServiceProvider
    {
        IServiceProvider WebApiServiceProvider { get; set; }

        T GetService<T>(string serviceName);
    }
}
