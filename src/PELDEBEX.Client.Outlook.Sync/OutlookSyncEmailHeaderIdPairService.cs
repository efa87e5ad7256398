/*
 * Keeps the pairing between JalneLix email ids (Guid) and Outlook entry ids, adding Outlook
 * specifics to the default sync pair service. Update works out whether a header pair changes
 * anything, then persists it through the repository together with the removal state of each side.
 * It then refreshes the inherited cache from what the repository returns. Every pair built here
 * gets the configured user as owner and the Outlook folder of the external side.
 */
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;
using System;
using System.Collections.Generic;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncEmailHeaderIdPairService : DefaultSyncHeaderIdPairService<OutlookEntryId, OutlookSyncEmailHeaderPair>,
        IOutlookSyncEmailHeaderIdPairService
    {
        private readonly IOutlookSyncEmailHeaderIdPairRepositoryService m_headerIdRepoService;
        private OutlookSyncConfig m_syncConfig;

        public OutlookSyncEmailHeaderIdPairService(IOutlookSyncEmailHeaderIdPairRepositoryService outlookSyncEmailHeaderIdPairRepositoryService)
            : base(outlookSyncEmailHeaderIdPairRepositoryService)
        {
            m_headerIdRepoService = outlookSyncEmailHeaderIdPairRepositoryService;
        }


        public override void Initialize(SyncConfig config)
        {
            m_syncConfig = config as OutlookSyncConfig;

            base.Initialize(config);
        }

        /// <summary>
        /// Returns an empty list and saves nothing when the pair is null, when both headers are
        /// null, or when the computed insert, update and delete lists are all empty.
        /// </summary>
        public override IEnumerable<BaseHeaderIdPair<Guid, OutlookEntryId>> Update(BaseSyncHeaderPair<Guid, OutlookEntryId> headerPair)
        {
            if (headerPair == null)
            {
                return new List<BaseHeaderIdPair<Guid, OutlookEntryId>>();
            }

            if (headerPair.JalneLixSyncHeader == null && headerPair.ExternalSyncHeader == null)
            {
                return new List<BaseHeaderIdPair<Guid, OutlookEntryId>>();
            }

            var updateLists = GetUpdateList(headerPair);

            var newHeaderPairToAdd = updateLists.insertList;
            var existingHeaderPairToUpdate = updateLists.updateList;
            var idListToDelete = updateLists.deleteList;

            if (newHeaderPairToAdd.Count + existingHeaderPairToUpdate.Count + idListToDelete.Count == 0)
            {
                return new List<BaseHeaderIdPair<Guid, OutlookEntryId>>();
            }

            // A side with no header counts as removed, so a pair with only an Outlook header is
            // saved as removed on the JalneLix side.
            var isJalneLixEntityRemoved = headerPair.JalneLixSyncHeader?.IsRemoved ?? true;
            var isExternalEntityRemoved = headerPair.ExternalSyncHeader?.IsRemoved ?? true;

            var newHeaderPair = CreateFromEntityHeaderPair(headerPair);

            var tuple = m_headerIdRepoService.SaveOrUpdate(newHeaderPair, isJalneLixEntityRemoved, isExternalEntityRemoved);

            var headerPairList = tuple.Item1;
            var idList = tuple.Item2;

            // Keeps the inherited in-memory pairs in step with the repository, using the saved
            // pairs and the id list it returned.
            RefreshDictionary(headerPairList, idList);

            return headerPairList;
        }

        /// <summary>
        /// Reloads through the base class, then returns the list held in its field.
        /// </summary>
        public IList<OutlookSyncEmailHeaderPair> LoadAllHeaderIdPairs()
        {
            LoadAll();

            return m_headerIdPairs;
        }

        protected override OutlookSyncEmailHeaderPair CreateFromEntityHeaderPair(BaseSyncHeaderPair<Guid, OutlookEntryId> syncHeaderPair)
        {
            var headerPair = base.CreateFromEntityHeaderPair(syncHeaderPair);

            if (headerPair.OwnerId != m_syncConfig.UserId)
            {
                headerPair.OwnerId = m_syncConfig.UserId;
            }
            // Without an external header there is no Outlook folder, so FolderId is cleared. With
            // one, FolderId is copied from the nested OutlookSyncEmailHeader, and it keeps the
            // value the base set when either cast fails.
            if (syncHeaderPair.ExternalSyncHeader == null)
            {
                if (headerPair.FolderId != null)
                {
                    headerPair.FolderId = null;
                }
            }
            else
            {
                var header = syncHeaderPair.ExternalSyncHeader as OutlookEntityHeader<OutlookEntryId>;
                if (header != null)
                {
                    var outlookHeader = header.SyncHeader as OutlookSyncEmailHeader;
                    if (outlookHeader != null)
                    {
                        if (headerPair.FolderId != outlookHeader.FolderId)
                        {
                            headerPair.FolderId = outlookHeader.FolderId;
                        }
                    }
                }
            }

            return headerPair;
        }
    }
}
