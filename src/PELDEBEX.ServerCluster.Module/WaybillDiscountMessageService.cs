/*
 * Produces object messages tagged with the waybill discount message type, relying on the base
 * class and the injected permission service for everything else.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillDiscountMessageService : PELDEBEX.ServerCluster.Entity.ObjectMessageService
    {
        public WaybillDiscountMessageService(PELDEBEX.ServerCluster.Permission.IPermissionService permissionService) : base(permissionService)
        {
        }
        protected override PELDEBEX.ServerCluster.Core.MessageType MessageType
        {
            get
            {
                return PELDEBEX.ServerCluster.Core.MessageType.WaybillDiscount;
            }
        }
    }
}
