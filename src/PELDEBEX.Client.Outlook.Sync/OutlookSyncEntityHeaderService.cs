/*
 * Builds and caches the sync view of Outlook entries. Each configured folder is read for entries
 * changed since a date, and every header is wrapped as a sync header. Two lookup tables, one by
 * entry id string and one by full id, are kept for later single-item queries. Initialize must run
 * first with an OutlookSyncConfig, and one of the LoadAllHeaders overloads must run before the Get
 * lookups, which read the cached tables. While loading, entries that report their own folder id
 * have that folder linked to the configured folder through the folder service.
 */
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Outlook.Utilities;

namespace PELDEBEX.Client.Outlook.Sync
{
    public abstract class OutlookSyncEntityHeaderService<TEntity, TEntityHeader, TSyncEntityHeader> : IOutlookSyncEntityHeaderService<TSyncEntityHeader>, ISyncEntityHeaderService<OutlookEntryId, TSyncEntityHeader> where TEntity : OutlookEntry where TEntityHeader : OutlookEntryHeader, new() where TSyncEntityHeader : OutlookSyncEntityHeader, new()
    {
        protected OutlookSyncConfig m_outlookSyncConfig;

        private readonly IOutlookEntityService<TEntity, TEntityHeader> outlookEntityService;
        private readonly IOutlookFolderService outlookFolderService;
        private IDictionary<string, TSyncEntityHeader> entryIdToSyncEntityHeaderDictionary;
        private IDictionary<OutlookEntryId, TSyncEntityHeader> entityIdToSyncEntityHeaderDictionary;

        protected OutlookSyncEntityHeaderService(IOutlookEntityService<TEntity, TEntityHeader> outlookEntityService, IOutlookFolderService outlookFolderService)
        {
            this.outlookEntityService = outlookEntityService;
            this.outlookFolderService = outlookFolderService;
        }

        /// <summary>
        /// The as-cast leaves the config null for any other SyncConfig type; loading depends on it
        /// for the URL, profile and folder list.
        /// </summary>
        public virtual void Initialize(SyncConfig syncConfig)
        {
            this.m_outlookSyncConfig = syncConfig as OutlookSyncConfig;
        }

        public IDictionary<OutlookEntryId, TSyncEntityHeader> LoadAllHeaders(DateTime lastSyncedDateTime)
        {
            //use local time to funtion properly for get out look item
            if (lastSyncedDateTime == ServerCluster.Sync.Constants.MinSyncDate)
            {
                //use DateTime.MinValue would cause exchange failed to convert time to UTC
                lastSyncedDateTime = DateTime.MinValue.AddDays(1);
            }

            IDictionary<OutlookEntryId, TSyncEntityHeader> idToMetaEntityAttachmentDictionary = new Dictionary<OutlookEntryId, TSyncEntityHeader>();
            IDictionary<string, TSyncEntityHeader> entryIdToMetaEntityAttachmentDictionary = new Dictionary<string, TSyncEntityHeader>();
            IDictionary<OutlookEntryId, TSyncEntityHeader> entityIdToMetaEntityAttachmentDictionary = new Dictionary<OutlookEntryId, TSyncEntityHeader>();

            // Each folder is loaded synchronously, blocking on the async service; an id seen in
            // more than one folder keeps the header from the later folder.
            foreach (OutlookFolder folder in this.m_outlookSyncConfig.OutlookFolders)
            {
                IList<TEntityHeader> entityHeaderList = this.outlookEntityService
                    .LoadAll(this.m_outlookSyncConfig.Url, this.m_outlookSyncConfig.Profile, folder.Id.StoreId, folder.Id.FolderId, lastSyncedDateTime).GetAwaiter().GetResult();

                foreach (TEntityHeader entityHeader in entityHeaderList)
                {
                    if (string.IsNullOrWhiteSpace(entityHeader.FolderId) == false)
                    {
                        //link task id and its folder id to public folder id
                        OutlookFolderId publicFolderId = folder.Id;
                        OutlookFolderId linkedPrivateFolderId = new OutlookFolderId(entityHeader.Id.StoreId, entityHeader.FolderId);
                        //link both ways. This can help outlook task update.
                        this.outlookFolderService.LinkOutlookFolderId(publicFolderId, linkedPrivateFolderId);
                    }

                    TSyncEntityHeader syncEntityHeader = this.ConvertEntityHeaderToSyncEntityHeader(entityHeader);
                    // The returned dictionary and the cached by-id dictionary hold the same
                    // entries but are separate instances, so changes a caller makes to the result
                    // do not touch the cache.
                    idToMetaEntityAttachmentDictionary[syncEntityHeader.Id] = syncEntityHeader;
                    entryIdToMetaEntityAttachmentDictionary[syncEntityHeader.Id.EntryId] = syncEntityHeader;
                    entityIdToMetaEntityAttachmentDictionary[syncEntityHeader.Id] = syncEntityHeader;
                }
            }

            // The caches are replaced only after every folder has loaded, so an exception part-way
            // leaves the previous tables in place.
            this.entryIdToSyncEntityHeaderDictionary = entryIdToMetaEntityAttachmentDictionary;
            this.entityIdToSyncEntityHeaderDictionary = entityIdToMetaEntityAttachmentDictionary;

            return idToMetaEntityAttachmentDictionary;
        }

        /// <summary>
        /// Serves from the cache, first loading everything from the minimum sync date when nothing
        /// is cached; ids not found are left out of the result rather than mapped to null.
        /// </summary>
        public IDictionary<OutlookEntryId, TSyncEntityHeader> LoadAllHeaders(IList<OutlookEntryId> idList)
        {
            if (this.entityIdToSyncEntityHeaderDictionary == null)
                LoadAllHeaders(ServerCluster.Sync.Constants.MinSyncDate);

            IDictionary<OutlookEntryId, TSyncEntityHeader> syncEntityHeaders = new Dictionary<OutlookEntryId, TSyncEntityHeader>();
            foreach (OutlookEntryId id in idList)
            {
                if (this.entityIdToSyncEntityHeaderDictionary.TryGetValue(id, out TSyncEntityHeader syncEntityHeader))
                    syncEntityHeaders[id] = syncEntityHeader;
            }
            return syncEntityHeaders;
        }

        public abstract IList<string> GetDistinctions(TSyncEntityHeader entityHeader);

        /// <summary>
        /// Returns null for an unknown entry id; the table is only set by LoadAllHeaders, so
        /// calling this beforehand fails on a null table.
        /// </summary>
        public TSyncEntityHeader GetEntityHeaderFromEntryId(string entryId)
        {
            this.entryIdToSyncEntityHeaderDictionary.TryGetValue(entryId, out TSyncEntityHeader syncEntityHeader);
            return syncEntityHeader;
        }

        /// <summary>
        /// Same lookup keyed by the full id, used by the entity service to restore an entry's
        /// folder id.
        /// </summary>
        public TSyncEntityHeader GetEntityHeaderFromEntityId(OutlookEntryId outlookEntryId)
        {
            this.entityIdToSyncEntityHeaderDictionary.TryGetValue(outlookEntryId, out TSyncEntityHeader syncEntityHeader);
            return syncEntityHeader;
        }

        /// <summary>
        /// A null header yields null; otherwise the header is assigned to a new sync header's
        /// EntryHeader.
        /// </summary>
        protected virtual TSyncEntityHeader ConvertEntityHeaderToSyncEntityHeader(TEntityHeader entityHeader)
        {
            if (entityHeader == null)
                return null;

            TSyncEntityHeader syncEntityHeader = new TSyncEntityHeader
            {
                EntryHeader = entityHeader
            };

            return syncEntityHeader;
        }
    }
}
