/*
 * Registers the web app's services in Autofac, each as a single shared instance for the container.
 */
namespace PELDEBEX.Client.WebApp
{
    using Autofac;

    public class WebAppDependencies
    {
        public static void Init(ContainerBuilder builder)
        {
            builder.RegisterType<ProcessManageService>().SingleInstance().As<IProcessManageService>();

            builder.RegisterType<WebApiService>().SingleInstance().As<IWebApiService>();

            // AsImplementedInterfaces exposes these under every interface they implement, while
            // the two above are exposed only under the named interface.
            builder.RegisterType<AccessCodeInfoStorageService>().SingleInstance().AsImplementedInterfaces();

            builder.RegisterType<AccessCodeService>().SingleInstance().AsImplementedInterfaces();

            // Singleton, so its provider map is built once from the services resolved when it is
            // first requested.
            builder.RegisterType<ThirdPartyOauthServiceProvider>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<QuickBooksOauthService>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<MicrosoftOauthService>().SingleInstance().AsImplementedInterfaces();
            builder.RegisterType<GoogleOauthService>().SingleInstance().AsImplementedInterfaces();
        }
    }
}
