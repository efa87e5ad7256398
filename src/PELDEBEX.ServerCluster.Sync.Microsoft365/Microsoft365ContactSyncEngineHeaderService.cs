/*
 * Extends default contact header loading in two ways. First, it merges a separately kept list of
 * deleted external IDs into the set of changed external headers. Second, it chooses between a full
 * load and an incremental load from the saved delta link. A deleted ID either marks an existing
 * header as removed or adds a new removed header time-stamped by the injected clock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncEngineHeaderService
        : DefaultSyncEngineHeaderService<Guid, JalneLixContactHeader, string, Microsoft365ContactHeader,
            Microsoft365ContactSyncEntityState, JalneLixContactSyncHeaderInfo, Microsoft365ContactSyncHeaderInfo, Microsoft365ContactSyncInfo>,
            IMicrosoft365ContactSyncEngineHeaderService
    {
        private readonly IMicrosoft365AccountContactDeleteItemService _microsoft365AccountContactDeleteItemService;
        private readonly PELDEBEX.Utils.Common.IDateTime _dateTime;

        protected override string AccountType => Constants.GuidAccountType;

        public Microsoft365ContactSyncEngineHeaderService(
            IMicrosoft365ContactSyncJalneLixHeaderService syncJalneLixHeaderService,
            IMicrosoft365ContactSyncExternalHeaderService syncExternalHeaderService,
            IMicrosoft365ContactSyncEngineEntityStateService syncEngineEntityStateService,
            IMicrosoft365AccountContactDeleteItemService microsoft365AccountContactDeleteItemService,
            PELDEBEX.Utils.Common.IDateTime dateTime)
            : base(syncJalneLixHeaderService, syncExternalHeaderService, syncEngineEntityStateService)
        {
            _microsoft365AccountContactDeleteItemService = microsoft365AccountContactDeleteItemService;
            _dateTime = dateTime;
        }

        /// <summary>
        /// The base load runs first, then the deleted IDs are applied on top, so a deletion always
        /// overrides an update for the same ID.
        /// </summary>
        protected override async Task <IDictionary<string, Microsoft365ContactHeader>> LoadAllExternalUpdatedHeaders()
        {
            var result = await base.LoadAllExternalUpdatedHeaders();

            foreach(var deletedExternalId in _microsoft365AccountContactDeleteItemService.LoadAllDeletedItemsAndClearList())
            {
                if (result.TryGetValue(deletedExternalId, out var externalHeader))
                {
                    // The ID was also reported as updated, so its existing header is kept but
                    // flagged as removed.
                    externalHeader.IsRemoved = true;
                }
                else
                {
                    // Example: the base returns {A} and the deleted list is {A, B}. A is flagged
                    // removed, and B is added with IsRemoved true and the current UTC time. If B
                    // appears twice, the second pass finds it through TryGetValue, so Add is never
                    // called twice.
                    result.Add(deletedExternalId, new Microsoft365ContactHeader
                    {
                        Id = deletedExternalId,
                        IsRemoved = true,
                        Timestamp = _dateTime.UtcNow
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// A null, empty or whitespace delta link means no incremental position is saved, so a full
        /// external load is requested. This is the case for a newly created sync info.
        /// </summary>
        protected override bool IsExternalLoadAll(Microsoft365ContactSyncHeaderInfo externalSyncHeaderInfo)
        {
            return string.IsNullOrWhiteSpace(externalSyncHeaderInfo.DeltaLink);
        }
    }
}
