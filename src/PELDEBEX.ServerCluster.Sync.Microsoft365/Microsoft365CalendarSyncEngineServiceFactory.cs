/*
 * Builds a fully wired Microsoft 365 calendar sync engine on each Create call from services
 * injected once into the factory. The constructor only stores its eight dependencies. Create
 * composes a new entity state service, header service, convert service and entity service, then
 * the engine service over them. One entity state service instance is shared by the header, entity
 * and engine services. The delete-item service and clock pass through to the header service, so
 * deleted ids recorded on that instance are merged into the next header load of an engine built
 * here.
 */
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    using System.Threading.Tasks;
    using Sync.Import;

    public class Microsoft365CalendarSyncEngineServiceFactory : DefaultSyncEngineServiceFactory<Microsoft365CalendarSyncInfo>, 
        IMicrosoft365CalendarSyncEngineServiceFactory
    {
        private readonly IMicrosoft365CalendarSyncAccountInfoService _microsoft365CalendarSyncAccountInfoService;
        private readonly IMicrosoft365CalendarSyncExternalHeaderService _microsoft365CalendarSyncExternalHeaderService;
        private readonly IMicrosoft365CalendarSyncExternalEntityService _microsoft365CalendarSyncExternalEntityService;
        private readonly IMicrosoft365CalendarSyncJalneLixHeaderService _microsoft365CalendarSyncJalneLixHeaderService;
        private readonly IMicrosoft365CalendarSyncJalneLixEntityService _microsoft365CalendarSyncJalneLixEntityService;
        private readonly IMicrosoft365CalendarSyncEntityStateService _microsoft365CalendarSyncEntityStateService;
        /// <summary>
        /// Passed into every header service this factory builds, so all of its engines drain the
        /// same injected deletion list.
        /// </summary>
        private readonly IMicrosoft365AccountCalendarDeleteItemService _microsoft365AccountCalendarDeleteItemService;
        private readonly PELDEBEX.Utils.Common.IDateTime _dateTime;

        public Microsoft365CalendarSyncEngineServiceFactory(IMicrosoft365CalendarSyncAccountInfoService microsoft365CalendarSyncAccountInfoService, IMicrosoft365CalendarSyncExternalHeaderService microsoft365CalendarSyncExternalHeaderService, IMicrosoft365CalendarSyncExternalEntityService microsoft365CalendarSyncExternalEntityService, IMicrosoft365CalendarSyncJalneLixHeaderService microsoft365CalendarSyncJalneLixHeaderService, IMicrosoft365CalendarSyncJalneLixEntityService microsoft365CalendarSyncJalneLixEntityService, IMicrosoft365CalendarSyncEntityStateService microsoft365CalendarSyncEntityStateService, IMicrosoft365AccountCalendarDeleteItemService microsoft365AccountCalendarDeleteItemService, PELDEBEX.Utils.Common.IDateTime dateTime) : base()
        {
            _microsoft365CalendarSyncAccountInfoService = microsoft365CalendarSyncAccountInfoService;
            _microsoft365CalendarSyncExternalHeaderService = microsoft365CalendarSyncExternalHeaderService;
            _microsoft365CalendarSyncExternalEntityService = microsoft365CalendarSyncExternalEntityService;
            _microsoft365CalendarSyncJalneLixHeaderService = microsoft365CalendarSyncJalneLixHeaderService;
            _microsoft365CalendarSyncJalneLixEntityService = microsoft365CalendarSyncJalneLixEntityService;
            _microsoft365CalendarSyncEntityStateService = microsoft365CalendarSyncEntityStateService;
            _microsoft365AccountCalendarDeleteItemService = microsoft365AccountCalendarDeleteItemService;
            _dateTime = dateTime;
        }

        public override async Task<ISyncEngineService<Microsoft365CalendarSyncInfo>> Create()
        {
            // Create awaits nothing else; awaiting an already completed task only satisfies the
            // async signature and continues synchronously.
            await Task.CompletedTask;
            // Created first because the header, entity and engine services all take it. Each
            // Create call gets fresh instances, so engines share state only through the injected
            // services.
            var syncEngineEntityStateService = new Microsoft365CalendarSyncEngineEntityStateService(_microsoft365CalendarSyncEntityStateService);
            var syncEngineHeaderService = new Microsoft365CalendarSyncEngineHeaderService(_microsoft365CalendarSyncJalneLixHeaderService, _microsoft365CalendarSyncExternalHeaderService,
                syncEngineEntityStateService, _microsoft365AccountCalendarDeleteItemService, _dateTime);
            // The convert service takes no dependencies and is created fresh per engine.
            var syncEngineConvertService = new Microsoft365CalendarSyncEngineConvertService();
            var syncEngineEntityService = new Microsoft365CalendarSyncEngineEntityService(_microsoft365CalendarSyncAccountInfoService, _microsoft365CalendarSyncJalneLixEntityService, 
                _microsoft365CalendarSyncExternalEntityService, syncEngineConvertService, syncEngineEntityStateService);

            // The engine receives the same state service instance already handed to the header and
            // entity services.
            var microsoft365SyncEngineService = new Microsoft365CalendarSyncEngineService(syncEngineEntityStateService, syncEngineHeaderService, syncEngineEntityService);

            return microsoft365SyncEngineService;
        }
    }
}
