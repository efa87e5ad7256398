/*
 * Builds a Microsoft 365 email sync engine from injected services. The constructor only stores its
 * seven dependencies. Create assembles engine-level services in dependency order. A single
 * entity-state wrapper is created first and handed to the header service, the entity service and
 * the returned engine, so all three share the same state object. Each Create call builds a new
 * convert service and new wrappers, while the injected services are reused across calls.
 */
using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.ServerCluster.Sync.Import;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
	public class Microsoft365EmailSyncEngineServiceFactory:DefaultSyncEngineServiceFactory<Microsoft365EmailSyncInfo>, IMicrosoft365EmailSyncEngineServiceFactory
    {
		private readonly IMicrosoft365EmailSyncAccountInfoService _microsoft365EmailSyncAccountInfoService;
		private readonly IMicrosoft365EmailSyncExternalHeaderService _microsoft365EmailSyncExternalHeaderService;
		private readonly IMicrosoft365EmailSyncExternalEntityService _microsoft365EmailSyncExternalEntityService;
		private readonly IMicrosoft365EmailSyncJalneLixHeaderService _microsoft365EmailSyncJalneLixHeaderService;					
		private readonly IMicrosoft365EmailSyncJalneLixEntityService _microsoft365EmailSyncJalneLixEntityService;		
		private readonly IMicrosoft365EmailSyncEntityStateService _microsoft365EmailSyncEntityStateService;
		private readonly IEmailSyncService _emailSyncService;
		public Microsoft365EmailSyncEngineServiceFactory(
			IMicrosoft365EmailSyncAccountInfoService microsoft365EmailSyncAccountInfoService,
			IMicrosoft365EmailSyncExternalHeaderService microsoft365EmailSyncExternalHeaderService,
			IMicrosoft365EmailSyncExternalEntityService microsoft365EmailSyncExternalEntityService,
			IMicrosoft365EmailSyncJalneLixHeaderService microsoft365EmailSyncJalneLixHeaderService,
			IMicrosoft365EmailSyncJalneLixEntityService microsoft365EmailSyncJalneLixEntityService, 
			IMicrosoft365EmailSyncEntityStateService microsoft365EmailSyncEntityStateService, 
			IEmailSyncService emailSyncService)
        {
			_microsoft365EmailSyncAccountInfoService = microsoft365EmailSyncAccountInfoService;
			_microsoft365EmailSyncExternalHeaderService = microsoft365EmailSyncExternalHeaderService;
			_microsoft365EmailSyncExternalEntityService = microsoft365EmailSyncExternalEntityService;
			_microsoft365EmailSyncJalneLixHeaderService = microsoft365EmailSyncJalneLixHeaderService;
			_microsoft365EmailSyncJalneLixEntityService = microsoft365EmailSyncJalneLixEntityService;
			_microsoft365EmailSyncEntityStateService = microsoft365EmailSyncEntityStateService;
			_emailSyncService = emailSyncService;
        }

		public override async Task<ISyncEngineService<Microsoft365EmailSyncInfo>> Create()
        {
			// Nothing here is asynchronous; awaiting a completed task keeps the async override
			// free of the missing-await compiler warning.
			await Task.CompletedTask;

			// Must exist before the header service, entity service and engine below, because each
			// of them takes this same instance.
			var microsoft365EmailSyncEngineEntityStateService = new Microsoft365EmailSyncEngineEntityStateService(_microsoft365EmailSyncEntityStateService);
			// Receives the JalneLix-side and external-side header services together with the
			// shared state wrapper.
			var microsoft365EmailSyncEngineHeaderService = new Microsoft365EmailSyncEngineHeaderService(
				_microsoft365EmailSyncJalneLixHeaderService, 
				_microsoft365EmailSyncExternalHeaderService, 
				microsoft365EmailSyncEngineEntityStateService);
			// Has no dependencies, so it can be created at any point before the entity service
			// that uses it.
			var microsoft365EmailSyncEngineConvertService = new Microsoft365EmailSyncEngineConvertService();
			// Combines the account info service, both sides' entity services, the converter, the
			// shared state and the email sync service; the argument order must follow that
			// constructor's parameters.
			var microsoft365EmailSyncEngineEntityService = new Microsoft365EmailSyncEngineEntityService(
				_microsoft365EmailSyncAccountInfoService,
				
				_microsoft365EmailSyncJalneLixEntityService,
				_microsoft365EmailSyncExternalEntityService, 
				microsoft365EmailSyncEngineConvertService, 
				microsoft365EmailSyncEngineEntityStateService,
				_emailSyncService);
			// The factory keeps no reference to these engine-level objects, so every call returns
			// an independent engine with its own state wrapper.
			return new Microsoft365EmailSyncEngineService(
				microsoft365EmailSyncEngineEntityStateService,
				microsoft365EmailSyncEngineHeaderService, 
				microsoft365EmailSyncEngineEntityService);
        }
    }
}
