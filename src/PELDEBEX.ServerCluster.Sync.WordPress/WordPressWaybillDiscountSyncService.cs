/*
 * Wires waybill discount sync from four injected parts: the converter, the local entity service,
 * the WordPress entity service and the WordPress header service. All four are handed to the
 * generic base keyed by long.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressWaybillDiscountSyncService : SyncService<long, WaybillDiscount, WordPressWaybillDiscount>, IWordPressWaybillDiscountSyncService
	{
		public WordPressWaybillDiscountSyncService(
			IWordPressWaybillDiscountConvertService syncEntityConvertService,
			IWordPressSyncJalneLixWaybillDiscountService jalneLixEntityService,
			IWordPressWaybillDiscountService externalEntityService,
			IWordPressSyncHeaderService wordPressSyncHeaderService
		) : base(

			syncEntityConvertService,
			jalneLixEntityService,
			externalEntityService,
			wordPressSyncHeaderService)
		{
		}
	}
}
