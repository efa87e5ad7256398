/*
 * Produces object messages tagged with the waybill package type message type, leaving everything
 * else to the base class and the injected permission service.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillPackageTypeMessageService : PELDEBEX.ServerCluster.Entity.ObjectMessageService
    {
        public WaybillPackageTypeMessageService(PELDEBEX.ServerCluster.Permission.IPermissionService permissionService) : base(permissionService)
        {
        }
        protected override PELDEBEX.ServerCluster.Core.MessageType MessageType
        {
            get
            {
                return PELDEBEX.ServerCluster.Core.MessageType.WaybillPackageType;
            }
        }
    }
}
