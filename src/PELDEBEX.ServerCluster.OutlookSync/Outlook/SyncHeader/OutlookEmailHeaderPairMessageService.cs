/*
 * Specialises the entity object message service only by reporting
 * MessageType.OutlookEmailHeaderPair; the permission service is passed straight to the base
 * constructor.
 */
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Sync;
namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    public class OutlookEmailHeaderPairMessageService : Entity.ObjectMessageService
    {
        public OutlookEmailHeaderPairMessageService(PELDEBEX.ServerCluster.Permission.IPermissionService permissionService) : base(permissionService) { }
        protected override MessageType MessageType { get { return MessageType.OutlookEmailHeaderPair; } }
    }
}
