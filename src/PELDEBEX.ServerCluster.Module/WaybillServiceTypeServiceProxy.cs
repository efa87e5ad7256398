/*
 * Puts the waybill service type service behind the generic property-object proxy, paired with a
 * message service; it declares no members, so the base supplies all of IWaybillServiceTypeService.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillServiceTypeServiceProxy
        : PropertyObjectServiceProxy<WaybillServiceType, IWaybillServiceTypeService, IObjectMessageService>, IWaybillServiceTypeService
    {
        public WaybillServiceTypeServiceProxy(
            IWaybillServiceTypeService waybillServiceTypeService, IObjectMessageService objectMessageService)
            : base(waybillServiceTypeService, objectMessageService)
        {
        }
    }
}
