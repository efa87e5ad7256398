/*
 * Passes the permission service to the shared object message base and sets the message type to
 * UserSMSNumber, adding nothing else.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
	public class UserSMSNumberMessageService : ObjectMessageService
	{
		public UserSMSNumberMessageService(IPermissionService permissionService) : base(permissionService)
		{
		}

		protected override MessageType MessageType => MessageType.UserSMSNumber;
	}
}
