/*
 * Registers the Outlook manager services with an Autofac container builder and returns that same
 * builder, so the call can be chained with other registrations.
 */
using Autofac;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Sync;

namespace PELDEBEX.Client.Outlook.Manager
{
    public static class OutlookManagerDependencyExtension
    {
        public static ContainerBuilder AddOutlookManagerDependency(this ContainerBuilder containerBuilder)
        {
            // Each type is exposed both as itself and as every interface it implements.
            // SingleInstance makes the container share one instance across all resolutions, so
            // each of these services must tolerate use by several callers.
            containerBuilder.RegisterType<FileTransferService>().AsSelf().AsImplementedInterfaces().SingleInstance();

            containerBuilder.RegisterType<OutlookAgentAddressService>().AsSelf().AsImplementedInterfaces().SingleInstance();
            containerBuilder.RegisterType<OutlookAgentManageService>().AsSelf().AsImplementedInterfaces().SingleInstance();

            containerBuilder.RegisterType<OutlookProfileService>().AsSelf().AsImplementedInterfaces().SingleInstance();

            // If RestApiService implements IRestApiService, every entity service built on
            // OutlookEntityService receives this one shared instance through its constructor.
            containerBuilder.RegisterType<RestApiService>().AsSelf().AsImplementedInterfaces().SingleInstance();

            containerBuilder.RegisterType<OutlookEmailOperationService>().AsSelf().AsImplementedInterfaces().SingleInstance();

            containerBuilder.RegisterType<OutlookCalendarService>().AsSelf().AsImplementedInterfaces().SingleInstance();
            containerBuilder.RegisterType<OutlookCategoryService>().AsSelf().AsImplementedInterfaces().SingleInstance();
            containerBuilder.RegisterType<OutlookContactService>().AsSelf().AsImplementedInterfaces().SingleInstance();
            containerBuilder.RegisterType<OutlookEmailService>().AsSelf().AsImplementedInterfaces().SingleInstance();
            containerBuilder.RegisterType<OutlookTaskService>().AsSelf().AsImplementedInterfaces().SingleInstance();
            containerBuilder.RegisterType<OutlookStoreIdCheckService>().AsSelf().AsImplementedInterfaces().SingleInstance();

            return containerBuilder;
        }
    }
}
