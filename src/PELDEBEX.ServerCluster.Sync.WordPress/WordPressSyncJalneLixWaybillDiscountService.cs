/*
 * Binds the sync framework's entity service base to the waybill discount service passed into the
 * constructor.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressSyncJalneLixWaybillDiscountService : WordPressSyncJalneLixEntityService<WaybillDiscount>, IWordPressSyncJalneLixWaybillDiscountService
	{
		public WordPressSyncJalneLixWaybillDiscountService(IWaybillDiscountService waybillDiscountService) : base(waybillDiscountService)
		{
		}
	}
}
