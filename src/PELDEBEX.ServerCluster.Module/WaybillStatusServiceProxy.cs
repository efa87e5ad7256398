/*
 * Puts the waybill status service behind the generic property-object proxy with a message service;
 * it declares no members, so the base supplies all of IWaybillStatusService.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillStatusServiceProxy
        : PropertyObjectServiceProxy<WaybillStatus, IWaybillStatusService, IObjectMessageService>, IWaybillStatusService
    {
        public WaybillStatusServiceProxy(
            IWaybillStatusService waybillStatusService, IObjectMessageService objectMessageService)
            : base(waybillStatusService, objectMessageService)
        {
        }
    }
}
