/*
 * Ties the ObjectMessageService base to Outlook contact messages by supplying
 * MessageType.Outlook_Contact. It passes the permission service straight to the base and adds no
 * other logic.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public class OutlookContactHeaderPairMessageService : ObjectMessageService
    {
        public OutlookContactHeaderPairMessageService(IPermissionService permissionService)
            : base(permissionService)
        {
        }
        protected override MessageType MessageType => MessageType.Outlook_Contact;
    }
}
