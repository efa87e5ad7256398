/*
 * Adapts the generic object message service to ticket statuses by fixing its message type; the
 * permission service goes straight to the base.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
	public class TicketStatusMessageService : ObjectMessageService
    {
        public TicketStatusMessageService(IPermissionService permissionService) : base(permissionService)
        {
        }

        /// <summary>
        /// Every instance reports TicketStatus.
        /// </summary>
        protected override MessageType MessageType
        {
            get { return MessageType.TicketStatus; }
        }
    }
}
