using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// the message service of waybill service type
    /// </summary>
    public class WaybillServiceTypeMessageService
        : ObjectMessageService
    {   
        /// <summary>
        /// construct method
        /// </summary>
        /// <param name="permissionService">
        /// permission service interface
        /// </param>
        public WaybillServiceTypeMessageService(IPermissionService permissionService)
            : base(permissionService)
        {
        }

        /// <summary>
        /// message type:waybill service type
        /// </summary>
        protected override MessageType MessageType
        {
            // Messages from this service are tagged as waybill service type changes, so they stay
            // apart from waybill status messages.
            get { return MessageType.Waybill_ServiceType; }
        }
    }
}
