/*
 * Email header service over the generic Outlook header service, built from the email and folder
 * services. Its only addition is that the distinctions of an email header are its message id, when
 * present.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Client.Outlook.Manager;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncEmailHeaderService : OutlookSyncEntityHeaderService<OutlookEmail, 
        OutlookEmailHeader, OutlookSyncEmailHeader>, IOutlookSyncEmailHeaderService
    {
        public OutlookSyncEmailHeaderService(IOutlookEmailService outlookEmailService,
            IOutlookFolderService outlookFolderService) : base(outlookEmailService, outlookFolderService)
        {
        }

        public override IList<string> GetDistinctions(OutlookSyncEmailHeader entityHeader)
        {
            var messageId = entityHeader?.OutlookEmailHeader?.MessageId;
            // A null header, a missing Outlook header, or a blank message id all give an empty
            // list; otherwise the list holds exactly that id, e.g. "<a@b>" gives ["<a@b>"].
            if (string.IsNullOrWhiteSpace(messageId))
            {
                return new List<string>();
            }
            return new List<string> { messageId };
        }
        
    }
}
