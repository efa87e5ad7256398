/*
 * Message service for taxes: the permission service goes to the ObjectMessageService base, and the
 * single override tags messages with the Tax message type.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Property
{
    public class TaxMessageService : ObjectMessageService
    {
        public TaxMessageService(IPermissionService permissionService) :
            base(permissionService)
        { }

        protected override MessageType MessageType { get { return MessageType.Tax; } }
    }
}
