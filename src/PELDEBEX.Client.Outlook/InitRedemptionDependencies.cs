/*
 * Registers the Redemption-based Outlook services with Autofac: contacts, categories, calendar,
 * email, session cache, profile, file info, email operations and tasks. Every registration is
 * SingleInstance, so each resolve from the container returns the same object, and state held in
 * one of them, such as the session cache, is shared by all consumers.
 */
using Autofac;
using PELDEBEX.Utils.Redemption;
using PELDEBEX.Utils.Redemption.Category;

namespace PELDEBEX.Client.Outlook
{
    public class InitRedemptionDependencies
    {
        public static void Init(ContainerBuilder builder)
        {
            //Contact
            builder.RegisterType<RedemptionContactService>().SingleInstance().As<IRedemptionContactService>();
            //Category
            builder.RegisterType<RedemptionCategoryService>().SingleInstance().As<IRedemptionCategoryService>();
            //Calendar
            builder.RegisterType<RedemptionCalendarService>().SingleInstance().As<IRedemptionCalendarService>();
            //Email
            builder.RegisterType<RedemptionEmailService>().SingleInstance().As<IRedemptionEmailService>();
            //Session Cache
            builder.RegisterType<SessionCache>().SingleInstance().As<ISessionCache>();
            builder.RegisterType<OutlookProfileService>().SingleInstance().As<IOutlookProfileService>();

            builder.RegisterType<FileInfoService>().SingleInstance().As<IFileInfoService>();

            // These two are registered by concrete type and by every interface they implement, so
            // each of those requests returns the same instance.
            builder.RegisterType<RedemptionEmailOperationService>().AsSelf().AsImplementedInterfaces().SingleInstance();
            builder.RegisterType<RedemptionTaskService>().AsSelf().AsImplementedInterfaces().SingleInstance();
        }
    }
}
