/*
 * Builds the calendar form of the generic sync header service. It passes the calendar's server and
 * Outlook header services, a pair service over the calendar's id-pair repository, and the shared
 * exclusion and folder services into the base class, and adds no behaviour of its own.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// Pairs the server's appointments with Outlook's, through the calendar's own id pairs and exclusions.
    /// </summary>
    public class OutlookCalendarSyncHeaderService : OutlookEntitySyncHeaderService<CalendarSyncHeader, OutlookSyncCalendarHeader, OutlookSyncCalendarHeaderPair>, IOutlookCalendarSyncHeaderService
    {
        /// <summary>
        /// The email form takes a ready pair service, but this one wraps the repository in a new
        /// OutlookSyncHeaderIdPairService, so each instance gets its own.
        /// </summary>
        public OutlookCalendarSyncHeaderService(IOutlookSyncJalneLixCalendarHeaderService outlookSyncJalneLixCalendarHeaderService,
            IOutlookSyncCalendarHeaderService outlookSyncCalendarHeaderService,
            IOutlookSyncCalendarHeaderIdPairRepositoryService outlookSyncCalendarHeaderIdPairRepositoryService,
            IOutlookExclusionService outlookExclusionService,
            IOutlookFolderService outlookFolderService)
            : base(outlookSyncJalneLixCalendarHeaderService, outlookSyncCalendarHeaderService,
                new OutlookSyncHeaderIdPairService<CalendarSyncHeader, OutlookSyncCalendarHeader, OutlookSyncCalendarHeaderPair>(outlookSyncCalendarHeaderIdPairRepositoryService),
                outlookExclusionService, outlookFolderService)
        {
        }
    }
}
