/*
 * Registers the Outlook sync components with an Autofac ContainerBuilder, each as one shared
 * instance exposed under its own type and every interface it implements. Four parallel groups, for
 * calendar, category, contact and e-mail, each chain the same way: two exclusion caches keyed by
 * Guid feed two exclusion data services, those feed an exclusion service, and that feeds a sync
 * header service. Each link is looked up by a registration name taken from nameof, so one group's
 * parts never receive another group's. After the groups come config and result file services whose
 * paths are fixed under the user's application data folder, then shared entity services,
 * monitoring, progress, and a store id checker config that receives four header id pair
 * repositories and an account checker by concrete type. Nothing is constructed here; instances are
 * created on first resolve after the container is built.
 */
using Autofac;
using Autofac.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Global;
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;


namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// Static, non-generic and top-level, as C# requires for a class that holds an extension
    /// method; it keeps no state of its own.
    /// </summary>
    public static class OutlookSyncDependencyExtension
    {
        /// <summary>
        /// Adds every registration to the given builder and returns that same builder. Only
        /// registrations are recorded. Constructors and the lambdas below run later, when the built
        /// container first resolves each component, so a missing dependency surfaces then, not
        /// here. Calling this twice on one builder adds every registration a second time: single
        /// resolves then use the later copies, while resolves of collections see both.
        /// </summary>
        public static ContainerBuilder AddOutlookSyncDependency(this ContainerBuilder containerBuilder)
        {
            #region Sync Header

            // Registered through a lambda because the constructor needs a name string that Autofac
            // could not supply by type. This one registration exposes the closed CacheService
            // type, its interfaces and the named ICacheService service. SingleInstance makes all
            // of these lookups return the same object, created on the first of them.
            containerBuilder
                .Register<CacheService<Guid, OutlookCalendarExclusion>>(context =>
                {
                    // The container must hold an ILoggerFactory registration, otherwise this
                    // resolve throws when the cache is first needed. nameof yields the text
                    // OutlookCalendarExclusion at compile time, the same text used as the
                    // registration name below, so renaming the entity type keeps both in step.
                    return new CacheService<Guid, OutlookCalendarExclusion>(context.Resolve<ILoggerFactory>(),
                        nameof(OutlookCalendarExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .Named<ICacheService<Guid, OutlookCalendarExclusion>>(nameof(OutlookCalendarExclusion))
                .SingleInstance();

            // Same pattern for the second calendar exclusion entity. Being a different closed
            // generic type, it is a separate singleton with its own name string.
            containerBuilder
                .Register<CacheService<Guid, OutlookCalendarOutlookExclusion>>(context =>
                {
                    return new CacheService<Guid, OutlookCalendarOutlookExclusion>(context.Resolve<ILoggerFactory>(),
                        nameof(OutlookCalendarOutlookExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .Named<ICacheService<Guid, OutlookCalendarOutlookExclusion>>(nameof(OutlookCalendarOutlookExclusion))
                .SingleInstance();

            // Data service over the first calendar cache, published as
            // IOutlookExclusionDataService under the name OutlookCalendarExclusion. Autofac keys a
            // name together with its service type, so reusing the cache's name string here does
            // not clash. The order of the fluent calls after RegisterType does not matter.
            containerBuilder
                .RegisterType<OutlookCalendarExclusionDataService>()
                .WithParameter((pi, ctx) =>
                {
                    // Matches the constructor parameter by its literal name. If that parameter is
                    // renamed, this predicate no longer matches and Autofac quietly resolves the
                    // parameter by type instead, with no error at registration time.
                    return pi.Name == "cacheService";
                },
                (pi, ctx) =>
                {
                    // Returns the singleton from the first calendar cache registration, looked up
                    // by the name given there.
                    return ctx.ResolveNamed<ICacheService<Guid, OutlookCalendarExclusion>>(nameof(OutlookCalendarExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionDataService>(nameof(OutlookCalendarExclusion));

            // Counterpart for the second calendar cache, published as
            // IOutlookExclusionOutlookDataService under the OutlookCalendarOutlookExclusion name.
            containerBuilder
                .RegisterType<OutlookCalendarOutlookExclusionDataService>()
                .WithParameter((pi, ctx) =>
                {
                    // Both calendar data services have a parameter called cacheService, yet each
                    // receives a different cache because each registration carries its own value
                    // factory.
                    return pi.Name == "cacheService";
                },
                (pi, ctx) =>
                {
                    return ctx.ResolveNamed<ICacheService<Guid, OutlookCalendarOutlookExclusion>>(nameof(OutlookCalendarOutlookExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionOutlookDataService>(nameof(OutlookCalendarOutlookExclusion));

            // The exclusion service needs both calendar data services. Each ResolvedParameter
            // pairs a name predicate with a value factory, and each constructor parameter takes
            // the first one whose predicate matches; parameters matched by neither are resolved by
            // type. The service is published under nameof of its own class, not of an entity type.
            containerBuilder
                .RegisterType<OutlookCalendarExclusionService>()
                .WithParameters(new List<Parameter>()
                {
                    new ResolvedParameter((pi, ctx) =>
                    {
                        return pi.Name == "outlookExclusionDataService";
                    },
                    (pi, ctx) =>
                    {
                        // The named lookup is required here: IOutlookExclusionDataService has four
                        // registrations in this method, and a resolve by type alone would return
                        // the last one, the e-mail data service.
                        return ctx.ResolveNamed<IOutlookExclusionDataService>(nameof(OutlookCalendarExclusion));
                    }),
                    new ResolvedParameter((pi, ctx) =>
                    {
                        return pi.Name == "outlookExclusionOutlookDataService";
                    },
                    (pi, ctx) =>
                    {
                        // Same reasoning for IOutlookExclusionOutlookDataService, which every
                        // group also registers.
                        return ctx.ResolveNamed<IOutlookExclusionOutlookDataService>(nameof(OutlookCalendarOutlookExclusion));
                    })
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionService>(nameof(OutlookCalendarExclusionService));


            // The calendar sync types below get their constructor arguments by type only, so each
            // parameter receives the single registration, or the last one, that the container
            // holds for that type.
            containerBuilder
                .RegisterType<OutlookSyncCalendarHeaderService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncCalendarService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncCalendarCacheService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            // AsSelf matters here: the store id checker config near the end resolves this class by
            // its concrete type.
            containerBuilder
                .RegisterType<OutlookSyncCalendarHeaderIdPairRepositoryService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();


            containerBuilder
                .RegisterType<OutlookCalendarHeaderPairDBFactory>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #region Outlook Sync JalneLix

            // The two JalneLix calendar services are registered like the rest of the calendar
            // group, as singletons under their own type and their implemented interfaces.
            containerBuilder
                .RegisterType<OutlookSyncJalneLixCalendarHeaderService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncJalneLixCalendarService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #endregion

            containerBuilder
                .RegisterType<OutlookCalendarConverter>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();


            // The outlookExclusionService parameter is given the calendar exclusion service by name. Without
            // it, a type-based resolve of IOutlookExclusionService would return the e-mail one.
            containerBuilder
                .RegisterType<OutlookCalendarSyncHeaderService>()
                .WithParameter((pi, ctx) =>
                {
                    // Only a constructor parameter with exactly this name receives the named
                    // service; every other parameter is resolved by type.
                    return pi.Name == "outlookExclusionService";
                },
                (pi, ctx) =>
                {
                    // The key is nameof(OutlookCalendarExclusionService), matching the name under
                    // which the calendar exclusion service was published; if the keys differed,
                    // this resolve would throw when the header service is built.
                    return ctx.ResolveNamed<IOutlookExclusionService>(nameof(OutlookCalendarExclusionService));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            // Registered after its header service, but the order does not affect construction,
            // since Autofac looks up dependencies only at resolve time.
            containerBuilder
                .RegisterType<OutlookCalendarSyncService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();
            #endregion

            #region Sync Header

            // The category group repeats the calendar wiring with category types and names. Each
            // group's caches are distinct closed generic types, so no two groups ever share a
            // cache instance.
            containerBuilder
                .Register<CacheService<Guid, OutlookCategoryExclusion>>(context =>
                {
                    // Receives the name string OutlookCategoryExclusion, which is also its
                    // registration name.
                    return new CacheService<Guid, OutlookCategoryExclusion>(context.Resolve<ILoggerFactory>(),
                        nameof(OutlookCategoryExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .Named<ICacheService<Guid, OutlookCategoryExclusion>>(nameof(OutlookCategoryExclusion))
                .SingleInstance();

            containerBuilder
                .Register<CacheService<Guid, OutlookCategoryOutlookExclusion>>(context =>
                {
                    return new CacheService<Guid, OutlookCategoryOutlookExclusion>(context.Resolve<ILoggerFactory>(),
                        nameof(OutlookCategoryOutlookExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .Named<ICacheService<Guid, OutlookCategoryOutlookExclusion>>(nameof(OutlookCategoryOutlookExclusion))
                .SingleInstance();

            // Published as IOutlookExclusionDataService under OutlookCategoryExclusion, the second
            // of four names this method uses for that service type.
            containerBuilder
                .RegisterType<OutlookCategoryExclusionDataService>()
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "cacheService";
                },
                (pi, ctx) =>
                {
                    return ctx.ResolveNamed<ICacheService<Guid, OutlookCategoryExclusion>>(nameof(OutlookCategoryExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionDataService>(nameof(OutlookCategoryExclusion));

            containerBuilder
                .RegisterType<OutlookCategoryOutlookExclusionDataService>()
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "cacheService";
                },
                (pi, ctx) =>
                {
                    return ctx.ResolveNamed<ICacheService<Guid, OutlookCategoryOutlookExclusion>>(nameof(OutlookCategoryOutlookExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionOutlookDataService>(nameof(OutlookCategoryOutlookExclusion));

            // Category exclusion service, given the two category data services by name and
            // published under nameof(OutlookCategoryExclusionService).
            containerBuilder
                .RegisterType<OutlookCategoryExclusionService>()
                .WithParameters(new List<Parameter>()
                {
                    new ResolvedParameter((pi, ctx) =>
                    {
                        return pi.Name == "outlookExclusionDataService";
                    },
                    (pi, ctx) =>
                    {
                        // Without the name this would resolve the e-mail data service rather than
                        // the category one.
                        return ctx.ResolveNamed<IOutlookExclusionDataService>(nameof(OutlookCategoryExclusion));
                    }),
                    new ResolvedParameter((pi, ctx) =>
                    {
                        return pi.Name == "outlookExclusionOutlookDataService";
                    },
                    (pi, ctx) =>
                    {
                        return ctx.ResolveNamed<IOutlookExclusionOutlookDataService>(nameof(OutlookCategoryOutlookExclusion));
                    })
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionService>(nameof(OutlookCategoryExclusionService));


            containerBuilder
                .RegisterType<OutlookSyncCategoryHeaderService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncCategoryService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncCategoryCacheService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            // Also resolved by concrete type for the outlookCategoryStoreIdChecker parameter near
            // the end.
            containerBuilder
                .RegisterType<OutlookSyncCategoryHeaderIdPairRepositoryService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookCategoryHeaderPairDBFactory>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #region Outlook Sync JalneLix

            containerBuilder
                .RegisterType<OutlookSyncJalneLixCategoryHeaderService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncJalneLixCategoryService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #endregion

            containerBuilder
                .RegisterType<OutlookCategoryConverter>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            // Same named override as the calendar header service, here supplying the category
            // exclusion service.
            containerBuilder
                .RegisterType<OutlookCategorySyncHeaderService>()
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "outlookExclusionService";
                },
                (pi, ctx) =>
                {
                    return ctx.ResolveNamed<IOutlookExclusionService>(nameof(OutlookCategoryExclusionService));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookCategorySyncService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();
            #endregion

            #region Sync Header

            // The contact group follows the same pattern with contact types and names.
            containerBuilder
                .Register<CacheService<Guid, OutlookContactExclusion>>(context =>
                {
                    return new CacheService<Guid, OutlookContactExclusion>(context.Resolve<ILoggerFactory>(),
                        nameof(OutlookContactExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .Named<ICacheService<Guid, OutlookContactExclusion>>(nameof(OutlookContactExclusion))
                .SingleInstance();

            containerBuilder
                .Register<CacheService<Guid, OutlookContactOutlookExclusion>>(context =>
                {
                    return new CacheService<Guid, OutlookContactOutlookExclusion>(context.Resolve<ILoggerFactory>(),
                        nameof(OutlookContactOutlookExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .Named<ICacheService<Guid, OutlookContactOutlookExclusion>>(nameof(OutlookContactOutlookExclusion))
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookContactExclusionDataService>()
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "cacheService";
                },
                (pi, ctx) =>
                {
                    // Named lookup of the first contact cache; the key must equal the name set on
                    // that cache's registration.
                    return ctx.ResolveNamed<ICacheService<Guid, OutlookContactExclusion>>(nameof(OutlookContactExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionDataService>(nameof(OutlookContactExclusion));

            containerBuilder
                .RegisterType<OutlookContactOutlookExclusionDataService>()
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "cacheService";
                },
                (pi, ctx) =>
                {
                    return ctx.ResolveNamed<ICacheService<Guid, OutlookContactOutlookExclusion>>(nameof(OutlookContactOutlookExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionOutlookDataService>(nameof(OutlookContactOutlookExclusion));

            // Contact exclusion service, given both contact data services by name and published
            // under nameof(OutlookContactExclusionService).
            containerBuilder
                .RegisterType<OutlookContactExclusionService>()
                .WithParameters(new List<Parameter>()
                {
                    new ResolvedParameter((pi, ctx) =>
                    {
                        return pi.Name == "outlookExclusionDataService";
                    },
                    (pi, ctx) =>
                    {
                        return ctx.ResolveNamed<IOutlookExclusionDataService>(nameof(OutlookContactExclusion));
                    }),
                    new ResolvedParameter((pi, ctx) =>
                    {
                        return pi.Name == "outlookExclusionOutlookDataService";
                    },
                    (pi, ctx) =>
                    {
                        return ctx.ResolveNamed<IOutlookExclusionOutlookDataService>(nameof(OutlookContactOutlookExclusion));
                    })
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionService>(nameof(OutlookContactExclusionService));


            containerBuilder
                .RegisterType<OutlookSyncContactHeaderService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncContactService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncContactCacheService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            // Also resolved by concrete type for the outlookContactStoreIdChecker parameter near
            // the end.
            containerBuilder
                .RegisterType<OutlookSyncContactHeaderIdPairRepositoryService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookContactHeaderPairDBFactory>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #region Outlook Sync JalneLix

            containerBuilder
                .RegisterType<OutlookSyncJalneLixContactHeaderService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncJalneLixContactService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #endregion

            containerBuilder
                .RegisterType<OutlookContactConverter>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();


            // The contact and e-mail groups each register a header id pair service; the calendar
            // and category groups in this method do not.
            containerBuilder
                .RegisterType<OutlookSyncContactHeaderIdPairService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookContactSyncHeaderService>()
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "outlookExclusionService";
                },
                (pi, ctx) =>
                {
                    // The key must equal the name set on the contact exclusion service
                    // registration.
                    return ctx.ResolveNamed<IOutlookExclusionService>(nameof(OutlookContactExclusionService));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookContactSyncService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();
            #endregion

            #region Sync Header Impl

            // The e-mail group is registered last, so for every interface the four groups share, a
            // resolve by type alone returns the e-mail component.
            containerBuilder
                .Register<CacheService<Guid, OutlookEmailExclusion>>(context =>
                {
                    return new CacheService<Guid, OutlookEmailExclusion>(context.Resolve<ILoggerFactory>(),
                        nameof(OutlookEmailExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .Named<ICacheService<Guid, OutlookEmailExclusion>>(nameof(OutlookEmailExclusion))
                .SingleInstance();

            containerBuilder
                .Register<CacheService<Guid, OutlookEmailOutlookExclusion>>(context =>
                {
                    return new CacheService<Guid, OutlookEmailOutlookExclusion>(context.Resolve<ILoggerFactory>(),
                        nameof(OutlookEmailOutlookExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .Named<ICacheService<Guid, OutlookEmailOutlookExclusion>>(nameof(OutlookEmailOutlookExclusion))
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookEmailExclusionDataService>()
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "cacheService";
                },
                (pi, ctx) =>
                {
                    // Named lookup of the first e-mail cache, keyed by the same nameof text used
                    // when that cache was registered.
                    return ctx.ResolveNamed<ICacheService<Guid, OutlookEmailExclusion>>(nameof(OutlookEmailExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionDataService>(nameof(OutlookEmailExclusion));

            containerBuilder
                .RegisterType<OutlookEmailOutlookExclusionDataService>()
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "cacheService";
                },
                (pi, ctx) =>
                {
                    return ctx.ResolveNamed<ICacheService<Guid, OutlookEmailOutlookExclusion>>(nameof(OutlookEmailOutlookExclusion));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionOutlookDataService>(nameof(OutlookEmailOutlookExclusion));

            // E-mail exclusion service, published under nameof(OutlookEmailExclusionService),
            // which is the key the e-mail header service asks for.
            containerBuilder
                .RegisterType<OutlookEmailExclusionService>()
                .WithParameters(new List<Parameter>()
                {
                    new ResolvedParameter((pi, ctx) =>
                    {
                        return pi.Name == "outlookExclusionDataService";
                    },
                    (pi, ctx) =>
                    {
                        return ctx.ResolveNamed<IOutlookExclusionDataService>(nameof(OutlookEmailExclusion));
                    }),
                    new ResolvedParameter((pi, ctx) =>
                    {
                        return pi.Name == "outlookExclusionOutlookDataService";
                    },
                    (pi, ctx) =>
                    {
                        return ctx.ResolveNamed<IOutlookExclusionOutlookDataService>(nameof(OutlookEmailOutlookExclusion));
                    })
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance()
                .Named<IOutlookExclusionService>(nameof(OutlookEmailExclusionService));


            containerBuilder
                .RegisterType<OutlookSyncEmailHeaderService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncEmailService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncEmailCacheService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            // Also resolved by concrete type for the outlookEmailStoreIdChecker parameter near the
            // end.
            containerBuilder
                .RegisterType<OutlookSyncEmailHeaderIdPairRepositoryService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookEmailHeaderPairDBFactory>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #region Outlook Sync JalneLix

            containerBuilder
                .RegisterType<OutlookSyncJalneLixEmailHeaderService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncJalneLixEmailService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #endregion

            containerBuilder
                .RegisterType<OutlookEmailConverter>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();


            containerBuilder
                .RegisterType<OutlookSyncEmailHeaderIdPairService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookEmailSyncHeaderService>()
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "outlookExclusionService";
                },
                (pi, ctx) =>
                {
                    // The name is used even in the last-registered group, so a group added later
                    // would not change which exclusion service this receives.
                    return ctx.ResolveNamed<IOutlookExclusionService>(nameof(OutlookEmailExclusionService));
                })
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookEmailSyncService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #endregion

            #region Config

            // Evaluated once, when this method runs, so both file paths below stay fixed for the
            // container's lifetime. On Windows this is the current user's roaming application data
            // folder.
            var fileDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // This DirectoryInfo is not System.IO's class, which has no such constants; System.IO
            // is not imported, which is why Path is written fully qualified. Only the path string
            // is built; nothing checks or creates the folder here.
            var syncConfigFilePath = System.IO.Path.Combine(fileDirectory, DirectoryInfo.OUTLOOK_SYNC_DIRECTORY,
                DirectoryInfo.CONFIG_DIRECTORY, "sync.json");

            // WithParameter with a string name supplies the constructor parameter called
            // syncConfigFilePath with this fixed value instead of resolving it from the container.
            containerBuilder
                .RegisterType<OutlookSyncConfigService>()
                .WithParameter("syncConfigFilePath", syncConfigFilePath)
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncParamService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            // The result file sits next to sync.json in the same config folder.
            var syncResultFilePath = System.IO.Path.Combine(fileDirectory, DirectoryInfo.OUTLOOK_SYNC_DIRECTORY,
                DirectoryInfo.CONFIG_DIRECTORY, "sync_result.json");
            // This constructor's parameter is named configFile, not syncConfigFilePath; the string
            // must match the parameter name exactly, or the value is not applied.
            containerBuilder
                .RegisterType<OutlookSyncResultService>()
                .WithParameter("configFile", syncResultFilePath)
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #endregion

            #region Services

            // Shared entity services, each a container-wide singleton resolved by its own type and
            // interfaces, with no parameter overrides.
            containerBuilder
                .RegisterType<CategoryService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<EntityRelationService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<CompanyService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<AddressService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<CalendarCategoryService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<ContactService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<UserService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();



            containerBuilder
                .RegisterType<EmailAddressService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<CalendarService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();
            #endregion

            #region Monitor

            // Monitor types are registered with no overrides; their dependencies come by type from
            // the container.
            containerBuilder
                .RegisterType<OutlookFolderService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookProcessService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncMonitor>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();
            #endregion

            containerBuilder
                .RegisterType<OutlookSyncService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            containerBuilder
                .RegisterType<OutlookSyncControlService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();


            #region Progress

            containerBuilder
                .RegisterType<OutlookJalneLixModuleEventProgress>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #endregion

            #region Store Id

            // Store id service, registered like the others as one shared instance under its own
            // type and interfaces.
            containerBuilder
                .RegisterType<OutlookStoreIdService>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();


            // AsSelf lets the store id checker config below ask for this exact class.
            containerBuilder
                .RegisterType<OutlookAccountStoreIdChecker>()
                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            // Five named overrides, one per constructor parameter; chained WithParameter calls add
            // to one another rather than replacing. Each value is resolved by concrete class,
            // which matches the single AsSelf registration made above, so the config receives the
            // same singleton instance that any other consumer of that class gets, whatever
            // interfaces the classes share.
            containerBuilder
                .RegisterType<OutlookStoreIdCheckerConfig>()
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "outlookCategoryStoreIdChecker";
                },
                (pi, ctx) =>
                {
                    // The category header id pair repository is passed where a category store id
                    // checker is expected, so it must be assignable to that parameter's type, or
                    // construction fails.
                    return ctx.Resolve<OutlookSyncCategoryHeaderIdPairRepositoryService>();
                })
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "outlookContactStoreIdChecker";
                },
                (pi, ctx) =>
                {
                    return ctx.Resolve<OutlookSyncContactHeaderIdPairRepositoryService>();
                })
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "outlookCalendarStoreIdChecker";
                },
                (pi, ctx) =>
                {
                    return ctx.Resolve<OutlookSyncCalendarHeaderIdPairRepositoryService>();
                })
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "outlookEmailStoreIdChecker";
                },
                (pi, ctx) =>
                {
                    return ctx.Resolve<OutlookSyncEmailHeaderIdPairRepositoryService>();
                })
                .WithParameter((pi, ctx) =>
                {
                    return pi.Name == "outlookAccountStoreIdChecker";
                },
                (pi, ctx) =>
                {
                    // The account checker is the one value here that is not one of the four header
                    // id pair repositories.
                    return ctx.Resolve<OutlookAccountStoreIdChecker>();
                })


                .AsImplementedInterfaces()
                .AsSelf()
                .SingleInstance();

            #endregion

            // Returning the builder lets further registrations be chained after this call.
            return containerBuilder;
        }
    }
}
