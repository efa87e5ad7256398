/*
 * Binds the generic JalneLix entity service base to WaybillServiceType, handing the injected
 * IWaybillServiceTypeService to the base and adding no behaviour of its own.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixWaybillServiceTypeService : WordPressSyncJalneLixEntityService<WaybillServiceType>, IWordPressSyncJalneLixWaybillServiceTypeService
    {

        public WordPressSyncJalneLixWaybillServiceTypeService( IWaybillServiceTypeService waybillServiceTypeService )
            : base(waybillServiceTypeService)
        {
        }
    }
}
