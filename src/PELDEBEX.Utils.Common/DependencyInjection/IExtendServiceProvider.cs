using System;

namespace PELDEBEX.Utils.DependencyInjection
{
    /// <summary>
    /// The application container (Autofac or Spring): services by type, and by registered name.
    /// </summary>
    public interface IExtendServiceProvider : IServiceProvider
    {
        T GetService<T>(string serviceName);
    }
}
