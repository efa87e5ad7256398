/*
 * Reuses ObjectMessageService with the injected permission service and overrides only the
 * MessageType property so that it returns MessageTemplate. All other behaviour comes from the base
 * class.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module {
	public class MessageTemplateMessageService : PELDEBEX.ServerCluster.Entity.ObjectMessageService {
		public MessageTemplateMessageService(IPermissionService permissionService) : base(permissionService) { }
		protected override MessageType MessageType { get { return MessageType.MessageTemplate; } }
	}
}
