/*
 * Loads Microsoft 365 calendar headers for sync and merges in deletions recorded through the
 * delete-item service. After the base class loads the external headers, each drained identifier is
 * handled in one of two ways. It either marks the matching header removed or adds a new header
 * flagged removed and stamped with the current UTC time from the injected clock. External loading
 * is reported as load-all for any header info.
 */
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    using PELDEBEX.ServerCluster.Sync.Import;
    using PELDEBEX.ServerCluster.Sync.Integration;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using PELDEBEX.Utils.Common;

    public class Microsoft365CalendarSyncEngineHeaderService : 
        DefaultSyncEngineHeaderService<System.Guid, JalneLixCalendarHeader, string, Microsoft365EventHeader, 
            Microsoft365CalendarSyncEntityState, JalneLixCalendarSyncHeaderInfo, Microsoft365CalendarSyncHeaderInfo, Microsoft365CalendarSyncInfo>, 
            IMicrosoft365CalendarSyncEngineHeaderService
    {
        private readonly IMicrosoft365AccountCalendarDeleteItemService _microsoft365AccountCalendarDeleteItemService;
        /// <summary>
        /// A clock abstraction supplies the timestamps of synthesized removal headers.
        /// </summary>
        private readonly IDateTime _dateTime;

        protected override string AccountType => Constants.AccountType;

        public Microsoft365CalendarSyncEngineHeaderService(IMicrosoft365CalendarSyncJalneLixHeaderService syncJalneLixHeaderService,
            IMicrosoft365CalendarSyncExternalHeaderService syncExternalHeaderService,
            IMicrosoft365CalendarSyncEngineEntityStateService syncEngineEntityStateService,
            IMicrosoft365AccountCalendarDeleteItemService microsoft365AccountCalendarDeleteItemService,
            IDateTime dateTime) :
            base(syncJalneLixHeaderService, syncExternalHeaderService, syncEngineEntityStateService)
        {
            _microsoft365AccountCalendarDeleteItemService = microsoft365AccountCalendarDeleteItemService;
            _dateTime = dateTime;
        }

        protected override async Task<IDictionary<string, Microsoft365EventHeader>> LoadAllExternalUpdatedHeaders()
        {
            var allExternalHeaders = await base.LoadAllExternalUpdatedHeaders();
            // Draining empties the delete list, so each recorded deletion is merged into only one
            // header load. A later call sees only identifiers added since.
            foreach (string id in _microsoft365AccountCalendarDeleteItemService.LoadAllDeletedItemsAndClearList())
                if (allExternalHeaders.TryGetValue(id, out var deletedItem))
                {
                    deletedItem.IsRemoved = true;
                }
                else
                {
                    // Example: a deleted id "x" that is not among the loaded headers yields
                    // {Id="x", IsRemoved=true, Timestamp=now}, so the deletion still reaches the
                    // engine.
                    allExternalHeaders.Add(id, new Microsoft365EventHeader() { Id = id, IsRemoved = true, Timestamp = _dateTime.UtcNow });
                }
            return allExternalHeaders;
        }

        protected override bool IsExternalLoadAll(Microsoft365CalendarSyncHeaderInfo externalSyncHeaderInfo) => true;
    }
}
