/*
 * Builds a new contact sync engine on every Create call from long-lived injected services. Only
 * those injected services are kept as fields. The per-engine entity-state, header, convert and
 * entity services are new objects each time. They are wired so that one entity-state instance is
 * shared by the engine, the header service and the entity service, which means that instance must
 * be built before the others.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncEngineServiceFactory
        : DefaultSyncEngineServiceFactory<Microsoft365ContactSyncInfo>,
            IMicrosoft365ContactSyncEngineServiceFactory
    {
        /// <summary>
        /// These fields are stored only to be handed to the per-engine services in Create; the
        /// factory never calls them itself.
        /// </summary>
        private readonly IMicrosoft365ContactSyncAccountInfoService _microsoft365ContactSyncAccountInfoService;
        private readonly IMicrosoft365ContactSyncExternalHeaderService _microsoft365ContactSyncExternalHeaderService;
        private readonly IMicrosoft365ContactSyncExternalEntityService _microsoft365ContactSyncExternalEntityService;
        private readonly IMicrosoft365ContactSyncJalneLixHeaderService _microsoft365ContactSyncJalneLixHeaderService;
        private readonly IMicrosoft365ContactSyncJalneLixEntityService _microsoft365ContactSyncJalneLixEntityService;
        private readonly IMicrosoft365ContactSyncEntityStateService _microsoft365ContactSyncEntityStateService;
        private readonly IMicrosoft365AccountContactDeleteItemService _microsoft365AccountContactDeleteItemService;
        private readonly PELDEBEX.Utils.Common.IDateTime _dateTime;

        public Microsoft365ContactSyncEngineServiceFactory(
            IMicrosoft365ContactSyncAccountInfoService microsoft365ContactSyncAccountInfoService,
            IMicrosoft365ContactSyncExternalHeaderService microsoft365ContactSyncExternalHeaderService,
            IMicrosoft365ContactSyncExternalEntityService microsoft365ContactSyncExternalEntityService,
            IMicrosoft365ContactSyncJalneLixHeaderService microsoft365ContactSyncJalneLixHeaderService,
            IMicrosoft365ContactSyncJalneLixEntityService microsoft365ContactSyncJalneLixEntityService,
            IMicrosoft365ContactSyncEntityStateService microsoft365ContactSyncEntityStateService,
            IMicrosoft365AccountContactDeleteItemService microsoft365AccountContactDeleteItemService,
            PELDEBEX.Utils.Common.IDateTime dateTime)
        {
            _dateTime = dateTime;
            _microsoft365ContactSyncAccountInfoService = microsoft365ContactSyncAccountInfoService;
            _microsoft365ContactSyncExternalHeaderService = microsoft365ContactSyncExternalHeaderService;
            _microsoft365ContactSyncExternalEntityService = microsoft365ContactSyncExternalEntityService;
            _microsoft365ContactSyncJalneLixHeaderService = microsoft365ContactSyncJalneLixHeaderService;
            _microsoft365ContactSyncJalneLixEntityService = microsoft365ContactSyncJalneLixEntityService;
            _microsoft365ContactSyncEntityStateService = microsoft365ContactSyncEntityStateService;
            _microsoft365AccountContactDeleteItemService = microsoft365AccountContactDeleteItemService;
        }

        public override async Task<ISyncEngineService<Microsoft365ContactSyncInfo>> Create()
        {
            // Awaiting an already completed task only satisfies the async signature; everything
            // after it runs synchronously.
            await Task.CompletedTask;

            // Built first because the header service, the entity service and the engine all take
            // this same instance.
            var syncEngineEntityStateService = new Microsoft365ContactSyncEngineEntityStateService(_microsoft365ContactSyncEntityStateService);
            // The deletion list service and the clock go only to the header service, which uses
            // them to merge deleted contacts.
            var syncEngineHeaderService = new Microsoft365ContactSyncEngineHeaderService(_microsoft365ContactSyncJalneLixHeaderService,
                _microsoft365ContactSyncExternalHeaderService, syncEngineEntityStateService, _microsoft365AccountContactDeleteItemService, _dateTime);
            // The convert service takes no dependencies and is created new for each engine.
            var syncEngineConvertService = new Microsoft365ContactSyncEngineConvertService();
            // The account info service and both entity services are injected singletons, while the
            // convert service and the state service are the ones just built.
            var syncEngineEntityService = new Microsoft365ContactSyncEngineEntityService(_microsoft365ContactSyncAccountInfoService,
                _microsoft365ContactSyncJalneLixEntityService, _microsoft365ContactSyncExternalEntityService, syncEngineConvertService,
                syncEngineEntityStateService);

            // The engine receives the same state, header and entity instances created above,
            // completing the graph.
            var result = new Microsoft365ContactSyncEngineService(syncEngineEntityStateService, syncEngineHeaderService, syncEngineEntityService);

            return result;
        }
    }
}
