using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// The Synchronization service for WordPress Waybill To Company Synchronization.
	/// </summary>
	public class WordPressWaybillToCompanySyncService : SyncService<long, WaybillToCompany, WordPressWaybillToCompany>,
		IWordPressWaybillToCompanySyncService
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WordPressWaybillToCompanySyncService"/> class.
		/// </summary>
		public WordPressWaybillToCompanySyncService(IWordPressSyncWaybillToCompanyConvertService syncEntityConvertService,
			IWordPressSyncJalneLixWaybillToCompanyService jalneLixEntityService,
			IWordPressWaybillToCompanyService externalEntityService,
			IWordPressSyncHeaderService wordPressSyncHeaderService
			) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
		{
		}
	}
}
