/*
 * Decides which email sync headers take part in one sync run between the JalneLix side and
 * Outlook, building on a generic entity header service. LoadAllRelatedDatas reads every stored
 * header id pair and indexes them by Outlook entry id. It loads JalneLix headers only when sync
 * runs from JalneLix to Outlook, always loads Outlook headers, and returns the pairs whose state
 * is not Normal. PostProcessAddFromExternalList then uses the Outlook-id index built by that load
 * to drop Outlook items whose stored pair is marked deleted and has no JalneLix id. Initialize
 * must run first, since it captures the config and creates the index.
 */
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Asset;
using PELDEBEX.ServerCluster.Common.ExceptionHandling;
using PELDEBEX.ServerCluster.Email;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using System;
using PELDEBEX.ServerCluster.Server.DevExpress.ServiceModel;
using PELDEBEX.ServerCluster.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookEmailSyncHeaderService : OutlookEntitySyncHeaderService<EmailSyncHeader, OutlookSyncEmailHeader, OutlookSyncEmailHeaderPair>, IOutlookEmailSyncHeaderService
    {
        public OutlookEmailSyncHeaderService(IOutlookSyncJalneLixEmailHeaderService outlookSyncJalneLixEmailHeaderService,
                                             IOutlookSyncEmailHeaderService outlookSyncEmailHeaderService,
                                             IOutlookSyncEmailHeaderIdPairService outlookSyncEmailHeaderIdPairService,
                                             IOutlookExclusionService outlookExclusionService,
                                             IOutlookFolderService outlookFolderService)
                                             : base(outlookSyncJalneLixEmailHeaderService, outlookSyncEmailHeaderService, outlookSyncEmailHeaderIdPairService, outlookExclusionService, outlookFolderService)
        {
            m_outlookSyncHeaderService = outlookSyncEmailHeaderIdPairService;
        }

        private readonly IOutlookSyncEmailHeaderIdPairService m_outlookSyncHeaderService;
        /// <summary>
        /// Maps Outlook entry id to stored pair; rebuilt on each LoadAllRelatedDatas call and read
        /// by PostProcessAddFromExternalList.
        /// </summary>
        private IDictionary<OutlookEntryId, HeaderIdPair<OutlookEntryId>> m_externalId2HeaderPairDict;
        /// <summary>
        /// Null when the config passed to Initialize is not an OutlookSyncConfig.
        /// </summary>
        private OutlookSyncConfig m_config;

        public override void Initialize(SyncConfig config)
        {
            m_config = config as OutlookSyncConfig;
            // Created here so PostProcessAddFromExternalList finds an empty map, not null, if it
            // runs before any load.
            m_externalId2HeaderPairDict = new Dictionary<OutlookEntryId, HeaderIdPair<OutlookEntryId>>();
            base.Initialize(config);
        }
        protected override (IDictionary<Guid, EmailSyncHeader> jalneLixSyncHeaders, IDictionary<OutlookEntryId, OutlookSyncEmailHeader> externalSyncHeaders, IDictionary<Guid, BaseHeaderIdPair<Guid, OutlookEntryId>> headerIdPairIdPairs, bool isReadAllJalneLixHeaders, bool isReadAllExternalHeaders)
            LoadAllRelatedDatas(DateTime jalneLixLastSyncedDateTime, DateTime externalLastSyncedDateTime)
        {
            // The full-sync flags are derived from the last-synced timestamps, the direction flags
            // from the captured config.
            var jalneLixFullSync = SyncConfigAnalyzerHelper.IsJalneLixFullSync(jalneLixLastSyncedDateTime);
            var externalFullSync = SyncConfigAnalyzerHelper.IsExternalFullSync(externalLastSyncedDateTime);
            var syncFromJalneLixToExternal = SyncConfigAnalyzerHelper.IsSyncFromJalneLixToExternal(m_config);
            var syncFromExternalToJalneLix = SyncConfigAnalyzerHelper.IsSyncFromExternalToJalneLix(m_config);

            var allHeaderPairs = m_outlookSyncHeaderService.LoadAllHeaderIdPairs().ToList();

            // When two stored pairs share one ExternalId, the later pair replaces the earlier one.
            m_externalId2HeaderPairDict = new Dictionary<OutlookEntryId, HeaderIdPair<OutlookEntryId>>();
            foreach (var m in allHeaderPairs)
            {
                if (m.ExternalId != null)
                {
                    m_externalId2HeaderPairDict[m.ExternalId] = m;
                }
            }

            IDictionary<Guid, EmailSyncHeader> jalneLixEntityHeaders = new Dictionary<Guid, EmailSyncHeader>();

            // JalneLix headers are read only for JalneLix-to-Outlook sync; otherwise the returned
            // set stays empty.
            if (syncFromJalneLixToExternal)
            {
                jalneLixEntityHeaders = m_jalneLixEntityHeaderService.LoadAllHeaders(jalneLixLastSyncedDateTime);
                // On an incremental run the timestamp-based load holds only changed headers, so
                // headers for every paired, non-deleted JalneLix id are also loaded by id and
                // merged in, the by-id result winning on a shared key. Example: if the timestamp
                // load returns A and the pairs hold A and B, the result has A and B.
                if (!jalneLixFullSync)
                {
                    IList<Guid> exceptJalneLixIds = (from m in allHeaderPairs
                                                        where m.JalneLixId != Guid.Empty && m.HeaderPairState != HeaderPairState.Deleted
                                                        select m.JalneLixId).ToList();
                    if (exceptJalneLixIds.Count > 0)
                    {
                        var onlyModifiedOrAddedHeaders = m_jalneLixEntityHeaderService.LoadAllHeaders(exceptJalneLixIds);
                        foreach (var kvp in onlyModifiedOrAddedHeaders)
                        {
                            jalneLixEntityHeaders[kvp.Key] = kvp.Value;
                        }
                    }
                }
            }
            else
            {
                // Nothing was read from JalneLix, so the caller is told the JalneLix set is not a
                // complete read.
                jalneLixFullSync = false;
            }
            var externalEntityHeaders = m_externalEntityHeaderService.LoadAllHeaders(externalLastSyncedDateTime);

            // Outlook headers must be a full read; an incremental Outlook timestamp makes the
            // whole load fail, which is why the last tuple value is always true.
            if (!externalFullSync)
            {
                throw new ApplicationException("Invalid Header List for Outlook");
            }

            // Only pairs in a non-Normal state, such as Deleted, are handed back to the base for
            // further handling.
            var changedHeaderPairs = from m in allHeaderPairs
                                     where m.HeaderPairState != HeaderPairState.Normal
                                     select m;

            IDictionary<Guid, BaseHeaderIdPair<Guid, OutlookEntryId>> jalneLixId2HeaderPairDict = new Dictionary<Guid, BaseHeaderIdPair<Guid, OutlookEntryId>>();
            foreach (var m in changedHeaderPairs)
            {
                // Keyed by the pair's own Id, not its JalneLixId, despite the dictionary's name.
                jalneLixId2HeaderPairDict[m.Id] = m;
            }

            return (jalneLixEntityHeaders, externalEntityHeaders, jalneLixId2HeaderPairDict, jalneLixFullSync, true);
        }

        protected override (List<BaseSyncHeaderPair<Guid, OutlookEntryId>>, List<BaseSyncHeaderPair<Guid, OutlookEntryId>>) PostProcessAddFromExternalList(List<BaseSyncHeaderPair<Guid, OutlookEntryId>> addFromExternalList)
        {
            // Null or empty input yields two new empty lists rather than null.
            if (addFromExternalList == null || addFromExternalList.Count == 0)
            {
                return (new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>(), new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>());
            }
            List<BaseSyncHeaderPair<Guid, OutlookEntryId>> realAddFromExternalList = new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>();
            List<BaseSyncHeaderPair<Guid, OutlookEntryId>> realUpdateFromExternalList = new List<BaseSyncHeaderPair<Guid, OutlookEntryId>>();
            foreach (var item in addFromExternalList)
            {
                // Items lacking an Outlook id, including null items, cannot be matched to a pair
                // and are kept as adds.
                if (item?.ExternalSyncHeader?.Id == null)
                {
                    realAddFromExternalList.Add(item);
                    continue;
                }
                if (m_externalId2HeaderPairDict.TryGetValue(item.ExternalSyncHeader.Id, out var headerPair))
                {
                    // An item is dropped only when its pair is marked Deleted and has an empty
                    // JalneLixId; for example a Deleted pair with a JalneLix id, or a Normal pair
                    // with none, still keeps the item.
                    if (headerPair.HeaderPairState != HeaderPairState.Deleted || headerPair.JalneLixId != Guid.Empty)
                    {
                        realAddFromExternalList.Add(item);
                    }
                }
                else
                {
                    // Outlook ids with no stored pair are kept as adds.
                    realAddFromExternalList.Add(item);
                }
            }
            return (realAddFromExternalList, realUpdateFromExternalList);
        }
    }
}
