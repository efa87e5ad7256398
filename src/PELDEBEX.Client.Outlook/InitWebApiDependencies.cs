/*
 * Tells the web API layer which assemblies to scan for controllers. The container registration
 * uses a factory delegate, so each resolve builds a new ControllerAssemblyService from the same
 * one-name list.
 */
using System.Collections.Generic;
using Autofac;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.Client.Outlook
{
    public class InitWebApiDependencies
    {
        public static void Init(ContainerBuilder builder)
        {
            builder.Register(context =>
            {
                return GetControllerAssemblyService();
            }).As<IControllerAssemblyService>();
        }

        public static IControllerAssemblyService GetControllerAssemblyService()
        {
            // This single name is this project's namespace, where TaskController is declared.
            return new ControllerAssemblyService(new List<string> { "PELDEBEX.Client.Outlook" });
        }
    }
}
