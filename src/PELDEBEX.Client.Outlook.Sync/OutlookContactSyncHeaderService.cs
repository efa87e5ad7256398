/*
 * Binds the generic Outlook entity header service to the contact header types: the sync header,
 * the Outlook contact header and the contact header pair. It adds no behavior of its own. The
 * constructor only hands its five collaborators to the base class: JalneLix and Outlook header
 * services, id-pair service, exclusion service and folder service.
 */
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookContactSyncHeaderService : OutlookEntitySyncHeaderService<ContactSyncHeader,
        OutlookSyncContactHeader, OutlookSyncContactHeaderPair>, IOutlookContactSyncHeaderService
    {
        public OutlookContactSyncHeaderService(IOutlookSyncJalneLixContactHeaderService outlookSyncJalneLixContactHeaderService,
            IOutlookSyncContactHeaderService outlookSyncContactHeaderService,
            IOutlookSyncContactHeaderIdPairService outlookSyncContactHeaderIdPairService,
            IOutlookExclusionService outlookExclusionService,
            IOutlookFolderService outlookFolderService) : 
            base(outlookSyncJalneLixContactHeaderService, outlookSyncContactHeaderService, 
                outlookSyncContactHeaderIdPairService, outlookExclusionService, outlookFolderService)
        {
        }
    }
}
