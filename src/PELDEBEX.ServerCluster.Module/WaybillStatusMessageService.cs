using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// the message service of waybill status
    /// </summary>
    public class WaybillStatusMessageService
        : ObjectMessageService
    {   
        /// <summary>
        /// construct method
        /// </summary>
        /// <param name="permissionService">
        /// permission service interface
        /// </param>
        public WaybillStatusMessageService(IPermissionService permissionService)
            : base(permissionService)
        {
        }

        /// <summary>
        /// message type:waybill status
        /// </summary>
        protected override MessageType MessageType
        {
            // Messages from this service are tagged as waybill status changes, which sets them
            // apart from service type messages.
            get { return MessageType.Waybill_Status; }
        }
    }
}
