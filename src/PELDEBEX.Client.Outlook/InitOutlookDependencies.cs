/*
 * Registers the web API, process-management, authentication and process-status services with
 * Autofac. The first two are shared singletons; the other two use Autofac's default of a new
 * instance on each resolve.
 */
using Autofac;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.Client.Outlook
{
    public class InitOutlookDependencies
    {
        public static void Init(ContainerBuilder builder)
        {
            builder.RegisterType<WebApiService>().SingleInstance().As<IWebApiService>();
            builder.RegisterType<ProcessManageService>().SingleInstance().As<IProcessManageService>();
            builder.RegisterType<AuthenticationService>().As<IAuthenticationService>();
            // Requests for the concrete class or for any interface it implements resolve to this
            // registration.
            builder.RegisterType<ProcessStatusService>().AsSelf().AsImplementedInterfaces();
        }
    }
}
