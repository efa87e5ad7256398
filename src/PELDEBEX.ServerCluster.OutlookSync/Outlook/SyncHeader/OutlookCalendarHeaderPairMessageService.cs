/*
 * Message service for calendar header pairs: it passes the permission service to the
 * ObjectMessageService base and only overrides the message type, which is set to
 * CALENDARCATEGORYPAIR.
 */
using Spring.Transaction;

using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookCalendarHeaderPairMessageService : ObjectMessageService
  {
    public OutlookCalendarHeaderPairMessageService(IPermissionService permissionService) : base(permissionService)
    {
    }

    protected override MessageType MessageType => MessageType.CALENDARCATEGORYPAIR;
  }
}
