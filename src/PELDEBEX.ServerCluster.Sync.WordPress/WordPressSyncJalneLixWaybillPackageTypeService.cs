/*
 * Binds the sync framework's entity service base to the waybill package type service given to the
 * constructor.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressSyncJalneLixWaybillPackageTypeService : WordPressSyncJalneLixEntityService<WaybillPackageType>, IWordPressSyncJalneLixWaybillPackageTypeService
	{
		public WordPressSyncJalneLixWaybillPackageTypeService(IWaybillPackageTypeService waybillPackageTypeService) : base(waybillPackageTypeService)
		{
		}
	}
}
