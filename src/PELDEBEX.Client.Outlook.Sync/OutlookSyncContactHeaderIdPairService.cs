/*
 * Handles the contact-specific update of header id pairs. It decides whether a pair of JalneLix
 * and Outlook contact headers needs storing. If so, it saves the pair through the contact id-pair
 * repository and passes the result to the base class's RefreshDictionary. The repository keeps its
 * own cache, and the base class keeps its dictionary, so both are refreshed from the same
 * SaveOrUpdate result.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncContactHeaderIdPairService : OutlookSyncHeaderIdPairService<ServerCluster.Module.ContactSyncHeader, OutlookSyncContactHeader, OutlookSyncContactHeaderPair>, IOutlookSyncContactHeaderIdPairService
    {
        private readonly IOutlookSyncContactHeaderIdPairRepositoryService m_outlookSyncContactHeaderIdPairRepositoryService;

        public OutlookSyncContactHeaderIdPairService(IOutlookSyncContactHeaderIdPairRepositoryService outlookSyncContactHeaderIdPairRepositoryService) 
            : base(outlookSyncContactHeaderIdPairRepositoryService)
        {
            m_outlookSyncContactHeaderIdPairRepositoryService = outlookSyncContactHeaderIdPairRepositoryService;
        }

        /// <summary>
        /// An empty list is returned when there is nothing to do. That happens when there is no
        /// pair, when neither side has a header, or when GetUpdateList finds no inserts, updates or
        /// removals.
        /// </summary>
        public override IEnumerable<BaseHeaderIdPair<System.Guid, OutlookEntryId>> Update(BaseSyncHeaderPair<System.Guid, OutlookEntryId> headerPair)
        {
            if(headerPair == null)
            {
                return new List<BaseHeaderIdPair<System.Guid, OutlookEntryId>>();
            }
            if (headerPair.JalneLixSyncHeader == null && 
                headerPair.ExternalSyncHeader == null)
            {
                return new List<BaseHeaderIdPair<System.Guid, OutlookEntryId>>();
            }
            (var insertList, var updateList, var removeIdList) = GetUpdateList(headerPair);
            if (insertList.Count + updateList.Count + removeIdList.Count == 0)
            {
                return new List<BaseHeaderIdPair<System.Guid, OutlookEntryId>>();
            }

            // A missing header counts as removed. For example, if only the JalneLix header is
            // present and it is not removed, the flags are false for JalneLix and true for
            // external.
            var isJalneLixRemoved = headerPair.JalneLixSyncHeader?.IsRemoved ?? true;
            var isExternalRemoved = headerPair.ExternalSyncHeader?.IsRemoved ?? true;
            OutlookSyncContactHeaderPair updateItem = CreateFromEntityHeaderPair(headerPair);
            (var idHeaderPairs, var removedIdList) = m_outlookSyncContactHeaderIdPairRepositoryService.SaveOrUpdate(updateItem, isJalneLixRemoved, isExternalRemoved);
            // The base class's lookup is updated with the same saved and removed ids the
            // repository used, before the saved pairs are returned.
            RefreshDictionary(idHeaderPairs, removedIdList);
            return idHeaderPairs;
        }
    }
}
