/*
 * Message service for email account templates: it passes the permission service to
 * ObjectMessageService and overrides MessageType to report EmailAccountTemplateMessageService.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class EmailAccountTemplateMessageService : ObjectMessageService
    {
        public EmailAccountTemplateMessageService(IPermissionService permissionService)
            : base(permissionService)
        {
        }
        protected override MessageType MessageType
        {
            get { return MessageType.EmailAccountTemplateMessageService; }
        }
    }

}
