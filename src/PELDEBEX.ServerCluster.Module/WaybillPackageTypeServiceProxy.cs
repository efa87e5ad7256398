/*
 * Exposes the package-type service through the generic property-object proxy, which receives the
 * real service and a message service; it adds no members, so its behavior comes from the base.
 */
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillPackageTypeServiceProxy : PELDEBEX.ServerCluster.Object.PropertyObjectServiceProxy<WaybillPackageType, PELDEBEX.ServerCluster.Module.IWaybillPackageTypeService, PELDEBEX.ServerCluster.Object.IObjectMessageService>, PELDEBEX.ServerCluster.Module.IWaybillPackageTypeService
    {
        public WaybillPackageTypeServiceProxy(PELDEBEX.ServerCluster.Module.IWaybillPackageTypeService waybillPackageTypeService, PELDEBEX.ServerCluster.Object.IObjectMessageService objectMessageService) : base(waybillPackageTypeService, objectMessageService)
        {
        }
    }
}
