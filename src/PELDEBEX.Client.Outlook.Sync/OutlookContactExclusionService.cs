/*
 * Gives the generic Outlook exclusion service the singular and plural labels for contacts. The
 * base class receives the logger factory and both exclusion data services, one for the JalneLix
 * side and one for the Outlook side, and handles all exclusion logic.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookContactExclusionService : OutlookExclusionService
    {
        public OutlookContactExclusionService(ILoggerFactory loggerFactory, IOutlookExclusionDataService outlookExclusionDataService, IOutlookExclusionOutlookDataService outlookExclusionOutlookDataService) 
            : base(loggerFactory, outlookExclusionDataService, outlookExclusionOutlookDataService)
        {
        }
        protected override string EntityNamePlural => "Contacts";

        protected override string EntityName => "Contact";
    }
}
