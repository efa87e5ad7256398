/*
 * Registers the service that lists controller assemblies, naming only this web app's assembly.
 * With no lifetime set, Autofac builds a new instance each time it is resolved.
 */
namespace PELDEBEX.Client.WebApp
{
    using System.Collections.Generic;
    using Autofac;
    using PELDEBEX.Utils.WebApi;

    public class WebApiDependencies
    {
        public static void Init(ContainerBuilder builder)
        {
            builder.Register((context) => GetControllerAssemblyService()).As<IControllerAssemblyService>();
        }

        public static IControllerAssemblyService GetControllerAssemblyService()
        {
            return new ControllerAssemblyService(new List<string>() { "PELDEBEX.Client.WebApp" });
        }
    }
}
