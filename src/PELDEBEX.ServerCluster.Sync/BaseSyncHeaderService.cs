/*
 * Reconciles records held in two stores, JalneLix and an external system, by pairing their sync
 * headers and sorting the pairs into add, update and delete work for each direction. Initialize
 * resets the run state and passes the config to the three injected services. GetSyncHeaderPairs
 * must then run before GetSyncList: it loads headers and stored id pairs, builds the two-key pair
 * dictionary that GetSyncList reads, and sets the dates that GetRefreshDateTime returns. Pairs
 * come first from stored id pairs; unpaired headers are then matched by shared distinction values,
 * and whatever is left becomes a one-sided pair. Pair state is written only through Update, which
 * rolls the refresh dates back to the run's starting dates when a write throws, and then rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// Both header types must derive from SyncHeader and have a parameterless constructor. The
    /// new() constraint lets BuildSyncHeaderPairWithExistIdPair build a placeholder header for an
    /// id whose record was not loaded, and lets the CreateDefault methods return fresh instances.
    /// </summary>
    public class BaseSyncHeaderService<TJalneLixId, TExternalId, TJalneLixSyncHeader, TExternalSyncHeader> :
        IBaseSyncHeaderService<TJalneLixId, TExternalId>
        where TJalneLixSyncHeader : SyncHeader<TJalneLixId>, new()
        where TExternalSyncHeader : SyncHeader<TExternalId>, new()
    {
        #region Constructor

        /// <summary>
        /// The services are only stored here; each of them receives its SyncConfig in Initialize.
        /// </summary>
        public BaseSyncHeaderService(
            ISyncEntityHeaderService<TJalneLixId, TJalneLixSyncHeader> jalneLixEntityHeaderService,
            ISyncEntityHeaderService<TExternalId, TExternalSyncHeader> externalEntityHeaderService,
            IBaseSyncHeaderIdPairService<TJalneLixId, TExternalId> headerIdPairService)
        {
            m_jalneLixEntityHeaderService = jalneLixEntityHeaderService;
            m_externalEntityHeaderService = externalEntityHeaderService;
            m_headerIdPairService = headerIdPairService;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Reads JalneLix headers, either changed since a date or by id, and supplies the
        /// distinction values that unpaired JalneLix headers are scored with.
        /// </summary>
        protected readonly ISyncEntityHeaderService<TJalneLixId, TJalneLixSyncHeader>
            m_jalneLixEntityHeaderService;

        /// <summary>
        /// Plays the same role for the external side; its distinction values build the
        /// case-insensitive index that new JalneLix headers are matched against.
        /// </summary>
        protected readonly ISyncEntityHeaderService<TExternalId, TExternalSyncHeader>
            m_externalEntityHeaderService;

        /// <summary>
        /// Loads stored id pairs, both the valid ones and the unsuccessful ones, and persists pair
        /// changes; Update is the only method that writes through it.
        /// </summary>
        protected readonly IBaseSyncHeaderIdPairService<TJalneLixId, TExternalId>
            m_headerIdPairService;

        /// <summary>
        /// Holds the pairs of the current run, reachable by JalneLix id (Id1) and by external id
        /// (Id2). It is null after Initialize until GetSyncHeaderPairs assigns it, so GetSyncList
        /// can only be used after that call.
        /// </summary>
        protected DoubleSideKeyDictionary<BaseSyncHeaderPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>
            m_syncHeaderPairDictionary;

        /// <summary>
        /// These hold the last-synced dates passed to the latest GetSyncHeaderPairs call;
        /// UpdateSyncTimeStampWhenError copies them back into the refresh dates when a write fails.
        /// </summary>
        protected DateTime m_lastJalneLixRefreshDateTime;
        protected DateTime m_lastExternalRefreshDateTime;

        /// <summary>
        /// These are the dates GetRefreshDateTime hands out: Constants.MinSyncDate after
        /// Initialize, then the newest LastUpdate loaded by GetSyncHeaderPairs, or that call's
        /// input date when no header has one.
        /// </summary>
        protected DateTime m_jalneLixRefreshDateTime;
        protected DateTime m_externalRefreshDateTime;

        #endregion

        #region IBaseSyncHeaderService<TJalneLixId,TExternalId> Members

        public virtual void Initialize(SyncConfig config)
        {
            // Dropping the previous run's pairs means GetSyncList cannot work on stale data; a new
            // GetSyncHeaderPairs call has to fill the dictionary first.
            m_syncHeaderPairDictionary = null;

            m_jalneLixRefreshDateTime = Constants.MinSyncDate;
            m_externalRefreshDateTime = Constants.MinSyncDate;

            m_jalneLixEntityHeaderService.Initialize(config);
            m_externalEntityHeaderService.Initialize(config);
            m_headerIdPairService.Initialize(config);
        }

        /// <summary>
        /// Runs one load: it records the input dates for rollback, loads the data, builds the pair
        /// dictionary and then advances the refresh dates. If an Update inside the build throws,
        /// the exception leaves this method before the dates are advanced, so they keep the values
        /// UpdateSyncTimeStampWhenError restored.
        /// </summary>
        public void GetSyncHeaderPairs(
            DateTime jalneLixLastSyncedDateTime,
            DateTime externalLastSyncedDateTime)
        {
            // remember last sync datetime
            // must be useful when error to correct update last synced datetime
            m_lastJalneLixRefreshDateTime = jalneLixLastSyncedDateTime;
            m_lastExternalRefreshDateTime = externalLastSyncedDateTime;

            // Each side holds the headers changed since its date. A side that is not read in full
            // also gets the headers behind unsuccessful pairs. The two flags say whether each side
            // was read in full.
            var (
                jalneLixSyncHeaders,
                externalSyncHeaders,
                headerIdPairIdPairs,
                isReadAllJalneLixHeaders,
                isReadAllExternalHeaders) = LoadAllRelatedDatas(
                    jalneLixLastSyncedDateTime,
                    externalLastSyncedDateTime);

            // The internal overload does the pairing, and it may already persist some pairs
            // through Update, such as one-sided pairs for removed headers.
            var syncHeaderPairDictionary = GetSyncHeaderPairs(
                jalneLixSyncHeaders,
                externalSyncHeaders,
                headerIdPairIdPairs,
                isReadAllJalneLixHeaders,
                isReadAllExternalHeaders);
            // The field is assigned only after the build finishes, so a throw during the build
            // leaves it as it was.
            m_syncHeaderPairDictionary = syncHeaderPairDictionary;

            // Enumerable.Max over nullable dates skips nulls and yields null for an empty or
            // all-null sequence, and the input date is then kept. For example, headers updated at
            // 09:10 and 09:45 give 09:45, and no headers give jalneLixLastSyncedDateTime.
            m_jalneLixRefreshDateTime = jalneLixSyncHeaders.Max(m => m.Value.LastUpdate) ?? jalneLixLastSyncedDateTime;
            m_externalRefreshDateTime = externalSyncHeaders.Max(m => m.Value.LastUpdate) ?? externalLastSyncedDateTime;
        }

        /// <summary>
        /// Builds the pair dictionary in four passes. The first turns stored id pairs into pairs,
        /// the second indexes the unpaired external headers by distinction value, the third matches
        /// the unpaired JalneLix headers against that index, and the fourth turns the leftover
        /// external headers into one-sided pairs. Each later pass skips headers that are already
        /// placed by looking them up in the dictionary by id.
        /// </summary>
        internal DoubleSideKeyDictionary<BaseSyncHeaderPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>
            GetSyncHeaderPairs(
            IDictionary<TJalneLixId, TJalneLixSyncHeader> jalneLixSyncHeaders,
            IDictionary<TExternalId, TExternalSyncHeader> externalSyncHeaders,
            IDictionary<Guid, BaseHeaderIdPair<TJalneLixId, TExternalId>> headerIdPairs,
            bool isReadAllJalneLixHeaders,
            bool isReadAllExternalHeaders)
        {
            // Null inputs are treated as empty, so every pass still runs and an all-null call
            // returns an empty dictionary.
            if (jalneLixSyncHeaders == null)
            {
                jalneLixSyncHeaders = new Dictionary<TJalneLixId, TJalneLixSyncHeader>();
            }
            if (externalSyncHeaders == null)
            {
                externalSyncHeaders = new Dictionary<TExternalId, TExternalSyncHeader>();
            }
            if (headerIdPairs == null)
            {
                headerIdPairs = new Dictionary<Guid, BaseHeaderIdPair<TJalneLixId, TExternalId>>();
            }

            // The dictionary is created fresh on each call, so pairs from an earlier run never
            // carry over.
            var syncHeaderPairDictionary =
                new DoubleSideKeyDictionary<BaseSyncHeaderPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>(true);

            // build basic headerPairs list
            foreach (var idHeaderPair in headerIdPairs.Values)
            {
                // Id pairs with a default id on either side are skipped here. Their headers, if
                // loaded, fall through to the matching passes like any unpaired header.
                if (!idHeaderPair.JalneLixId.IsDefault() && !idHeaderPair.ExternalId.IsDefault())
                {
                    // TryGetValue leaves the header null when that side was not loaded, and
                    // BuildSyncHeaderPairWithExistIdPair then substitutes a placeholder.
                    jalneLixSyncHeaders.TryGetValue(idHeaderPair.JalneLixId, out var jalneLixSyncHeader);
                    externalSyncHeaders.TryGetValue(idHeaderPair.ExternalId, out var externalSyncHeader);

                    var headerPair = BuildSyncHeaderPairWithExistIdPair(
                        idHeaderPair,
                        jalneLixSyncHeader,
                        externalSyncHeader,
                        isReadAllJalneLixHeaders,
                        isReadAllExternalHeaders);

                    // A null result comes from an id pair in state None. It adds nothing, so both
                    // of its headers stay free for the matching passes.
                    if (headerPair != null)
                    {
                        // The keys are read from the built pair rather than from the id pair, so
                        // an override of BuildSyncHeaderPairWithExistIdPair decides which ids are
                        // stored.
                        var doubleKeyItem = new DoubleSideKeyItem<BaseSyncHeaderPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>(
                            headerPair,
                            GetJalneLixId(headerPair),
                            GetExternalId(headerPair));

                        syncHeaderPairDictionary.SaveOrUpdate(doubleKeyItem);
                    }
                }
            }

            // build external distinction index
            var newExternalItemIndex = new Dictionary<TExternalId, TExternalSyncHeader>();
            // Maps each distinction value, compared with invariant culture and ignoring case, to
            // the external ids that carry it. newExternalItemIndex holds the unpaired external
            // headers that are still free to be matched.
            var externalDistincitonIndexs = new Dictionary<string, ISet<TExternalId>>(
                StringComparer.InvariantCultureIgnoreCase);
            foreach (var externalSyncHeader in externalSyncHeaders.Values)
            {
                if (syncHeaderPairDictionary.GetDataById2(
                    externalSyncHeader.Id) == null)
                {
                    // A removed external header with no pair is persisted at once as an
                    // external-only pair. It is kept out of the dictionary and the index, so it is
                    // never matched and never listed by GetSyncList.
                    if (externalSyncHeader.IsRemoved)
                    {
                        // just create pair and mark deleted 
                        var externalEntityHeader = CreateExternalEntityHeader(externalSyncHeader);
                        var unMapped = CreateSyncHeaderPair(
                            null,
                            externalEntityHeader);
                        Update(unMapped);
                        continue;
                    }

                    var id = externalSyncHeader.Id;
                    newExternalItemIndex[id] = externalSyncHeader;

                    // Each non-blank value adds this id to that value's set, so external headers
                    // sharing a value all become candidates for it. Blank values are skipped so
                    // that empty fields on two records do not count as a match.
                    foreach (var val in m_externalEntityHeaderService.GetDistinctions(externalSyncHeader))
                    {
                        if (string.IsNullOrWhiteSpace(val))
                            continue;

                        if (!externalDistincitonIndexs.TryGetValue(
                            val,
                            out var externalDistincitonIndex))
                        {
                            externalDistincitonIndex = new HashSet<TExternalId>();
                            externalDistincitonIndexs[val] = externalDistincitonIndex;
                        }

                        externalDistincitonIndex.Add(id);
                    }
                }
            }

            // match new jalnelix items with new external items
            foreach (var jalneLixSyncHeader in jalneLixSyncHeaders.Values)
            {
                if (syncHeaderPairDictionary.GetDataById1(
                    jalneLixSyncHeader.Id) == null)
                {
                    // A removed JalneLix header with no pair is persisted one-sided and kept out
                    // of the dictionary, the same way removed external headers are handled above.
                    if (jalneLixSyncHeader.IsRemoved)
                    {
                        // just create pair and mark deleted 
                        var removedJalneLixEntityHeader = CreateJalneLixEntityHeader(jalneLixSyncHeader);
                        var unMapped = CreateSyncHeaderPair(
                            removedJalneLixEntityHeader,
                            null);
                        Update(unMapped);
                        continue;
                    }

                    // Counts how many distinction values each candidate external id shares with
                    // this JalneLix header. For example, an external record that matches on both
                    // name and code scores 2, and one that matches only on name scores 1.
                    var count = new Dictionary<TExternalId, int>();
                    // A value the service returns twice raises the score twice, because each
                    // occurrence is looked up on its own.
                    foreach (var val in m_jalneLixEntityHeaderService.GetDistinctions(jalneLixSyncHeader))
                    {
                        if (!string.IsNullOrWhiteSpace(val)
                            && externalDistincitonIndexs.TryGetValue(val, out ISet<TExternalId> externalIndex))
                        {
                            foreach (var id in externalIndex)
                            {
                                if (count.TryGetValue(id, out int i))
                                {
                                    count[id] = i + 1;
                                }
                                else
                                {
                                    count[id] = 1;
                                }
                            }
                        }
                    }
                    // TExternalSyncHeader is a class, so default is null. It stays null when count
                    // is empty or when every candidate in it has already been taken.
                    TExternalSyncHeader externalSyncHeader = default;
                    var maxMatch = 0;

                    // get the matched external header
                    foreach (var item in count)
                    {
                        // A candidate counts only while it is still in newExternalItemIndex, so an
                        // external record already taken by an earlier JalneLix header cannot be
                        // matched twice. Only a strictly higher score replaces the current pick,
                        // so on a tie the first candidate found in enumeration order wins.
                        if (newExternalItemIndex.TryGetValue(item.Key, out TExternalSyncHeader head)
                            && item.Value > maxMatch)
                        {
                            externalSyncHeader = head;
                            maxMatch = item.Value;
                        }
                    }

                    // Removing the chosen id makes it unavailable to later JalneLix headers and
                    // keeps it out of the leftover pass. For example, if E1 (score 2) was taken by
                    // an earlier header, E2 (score 1) is picked for this one.
                    if (externalSyncHeader != null)
                    {
                        //external exist, remvoe external from distinct
                        newExternalItemIndex.Remove(externalSyncHeader.Id);
                    }

                    // create matched pairs
                    var jalneLixEntityHeader = CreateJalneLixEntityHeader(jalneLixSyncHeader);
                    // When no match is found, the external side stays null and the pair is
                    // one-sided on the JalneLix side.
                    EntityHeader<TExternalId> externalEntityHeader = null;
                    if (externalSyncHeader != null)
                    {
                        externalEntityHeader = CreateExternalEntityHeader(externalSyncHeader);
                    }
                    var headerPair = CreateSyncHeaderPair(
                        jalneLixEntityHeader,
                        externalEntityHeader);

                    var doubleKeyItem = new DoubleSideKeyItem<BaseSyncHeaderPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>(
                         headerPair,
                         GetJalneLixId(headerPair),
                         GetExternalId(headerPair));

                    // Only items that CheckData accepts enter the dictionary and reach
                    // GetSyncList. A rejected pair is written straight through Update instead and
                    // takes no further part in this run.
                    if (syncHeaderPairDictionary.CheckData(doubleKeyItem))
                    {
                        syncHeaderPairDictionary.SaveOrUpdate(doubleKeyItem);
                    }
                    else
                    {
                        Update(headerPair);
                    }
                }
            }

            // create remaining external
            foreach (var externalSyncHeader in newExternalItemIndex.Values)
            {
                // External headers that no JalneLix header matched become external-only pairs, and
                // the same CheckData rule decides whether each one is stored or persisted.
                var externalEntityHeader = CreateExternalEntityHeader(externalSyncHeader);
                var unMapped = CreateSyncHeaderPair(
                       null,
                       externalEntityHeader);
                var doubleKeyItem = new DoubleSideKeyItem<BaseSyncHeaderPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>(
                    unMapped,
                    GetJalneLixId(unMapped),
                    GetExternalId(unMapped));
                if (syncHeaderPairDictionary.CheckData(doubleKeyItem))
                {
                    syncHeaderPairDictionary.SaveOrUpdate(doubleKeyItem);
                }
                else
                {
                    Update(unMapped);
                }
            }

            // Removed headers that had no pair are not in the returned dictionary; they were
            // already persisted during the passes.
            return syncHeaderPairDictionary;
        }

        /// <summary>
        /// Turns the pair dictionary into six lists, returned in this order: add, update and delete
        /// from JalneLix, then add, update and delete from external. It reads
        /// m_syncHeaderPairDictionary, so GetSyncHeaderPairs must have run since Initialize, and it
        /// rewrites that dictionary while splitting conflicting pairs.
        /// </summary>
        public virtual (
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>)
            GetSyncList()
        {
            var addFromJalneLixSyncHeaders = new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>();
            var updateFromJalneLixSyncHeaders = new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>();
            var deleteFromJalneLixSyncHeaders = new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>();
            var addFromExternalSyncHeaders = new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>();
            var updateFromExternalSyncHeaders = new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>();
            var deleteFromExternalSyncHeaders = new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>();

            // first mapped remove externally when local un-synced
            foreach (var syncHeaderPair in m_syncHeaderPairDictionary.GetAll() ?? new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>())
            {
                // The first pass splits only the pairs where one side was deleted and the other
                // was edited since its last sync; every other pair is left for the second pass.
                if (syncHeaderPair.JalneLixSyncHeader != null && syncHeaderPair.ExternalSyncHeader != null)
                {
                    // If the surviving external side was not edited since ExternalLastSyncdate,
                    // nothing changes here, and the second pass lists the pair under
                    // deleteFromJalneLix.
                    if (syncHeaderPair.JalneLixSyncHeader.IsRemoved
                        && !syncHeaderPair.ExternalSyncHeader.IsRemoved)
                    {
                        // The external record changed after the last sync, so its edit outweighs
                        // the JalneLix delete. The pair is split: the JalneLix side is stored as
                        // deleted, and the external record is re-keyed as unmapped so it is added
                        // back to JalneLix.
                        if (DateTimeUtils.GreatThan(
                            syncHeaderPair.ExternalSyncHeader.LastUpdate,
                            syncHeaderPair.ExternalLastSyncdate))
                        {
                            // The JalneLix-only pair is persisted but not put back into the
                            // dictionary, so the second pass sees only the external-only item and
                            // lists it under addFromExternal.
                            var jalneLixDeletedPair = CreateSyncHeaderPair(
                                syncHeaderPair.JalneLixSyncHeader,
                                null);
                            Update(jalneLixDeletedPair);

                            // Deleting by external id drops the whole paired entry, which frees
                            // that key for the external-only item saved below with a default
                            // JalneLix id.
                            m_syncHeaderPairDictionary.DeleteDataById2(
                                syncHeaderPair.ExternalSyncHeader.Id);

                            // re-add as unmapped pair
                            var headerPair = CreateSyncHeaderPair(
                                null,
                                syncHeaderPair.ExternalSyncHeader);
                            var doubleKeyItem = new DoubleSideKeyItem<BaseSyncHeaderPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>(
                                   headerPair,
                                   GetJalneLixId(headerPair),
                                   GetExternalId(headerPair));
                            m_syncHeaderPairDictionary.SaveOrUpdate(doubleKeyItem);
                        }
                    }
                    else if (syncHeaderPair.ExternalSyncHeader.IsRemoved
                        && !syncHeaderPair.JalneLixSyncHeader.IsRemoved)
                    {
                        // This is the mirror case: an JalneLix edit made after the last sync
                        // outweighs the external delete, so the JalneLix record is re-added as
                        // unmapped.
                        if (DateTimeUtils.GreatThan(
                            syncHeaderPair.JalneLixSyncHeader.LastUpdate,
                            syncHeaderPair.JalneLixLastSyncDate))
                        {
                            // The external side is persisted alone and the combined entry is
                            // removed by JalneLix id, so the second pass sees only the
                            // JalneLix-only item and lists it under addFromJalneLix.
                            var externalDeletedPair = CreateSyncHeaderPair(
                                null,
                                syncHeaderPair.ExternalSyncHeader);
                            Update(externalDeletedPair);

                            m_syncHeaderPairDictionary.DeleteDataById1(
                                syncHeaderPair.JalneLixSyncHeader.Id);

                            // re-add as unmapped pair
                            var headerPair = CreateSyncHeaderPair(
                                syncHeaderPair.JalneLixSyncHeader,
                                null);
                            var doubleKeyItem = new DoubleSideKeyItem<BaseSyncHeaderPair<TJalneLixId, TExternalId>, TJalneLixId, TExternalId>(
                                   headerPair,
                                   GetJalneLixId(headerPair),
                                   GetExternalId(headerPair));
                            m_syncHeaderPairDictionary.SaveOrUpdate(doubleKeyItem);
                        }
                    }
                }
            }

            // remain syncHeaderPair list

            foreach (var syncHeaderPair in m_syncHeaderPairDictionary.GetAll() ?? new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>())
            {
                // In the second pass, a JalneLix-only pair goes to addFromJalneLix and an
                // external-only pair goes to addFromExternal. A two-sided pair is checked for
                // removals first and for edits second.
                if (syncHeaderPair.JalneLixSyncHeader != null && syncHeaderPair.ExternalSyncHeader == null)
                {
                    // add from jalnelix
                    addFromJalneLixSyncHeaders.Add(syncHeaderPair);
                }
                else if (syncHeaderPair.JalneLixSyncHeader == null && syncHeaderPair.ExternalSyncHeader != null)
                {
                    // add from external
                    addFromExternalSyncHeaders.Add(syncHeaderPair);
                }
                else if (syncHeaderPair.JalneLixSyncHeader != null && syncHeaderPair.ExternalSyncHeader != null)
                {
                    // A pair removed on both sides needs no work. It is marked Sync, persisted
                    // right away, and placed in no list.
                    if (syncHeaderPair.JalneLixSyncHeader.IsRemoved
                        && syncHeaderPair.ExternalSyncHeader.IsRemoved)
                    {
                        // just mark as delete successed it
                        syncHeaderPair.HeaderPairState = HeaderPairState.Sync;
                        Update(syncHeaderPair);
                    }
                    else if (syncHeaderPair.JalneLixSyncHeader.IsRemoved)
                    {
                        // delete from jalnelix
                        // add to deleted list
                        deleteFromJalneLixSyncHeaders.Add(syncHeaderPair);
                    }
                    else if (syncHeaderPair.ExternalSyncHeader.IsRemoved)
                    {
                        // delete from external
                        // add to deleted list
                        deleteFromExternalSyncHeaders.Add(syncHeaderPair);
                    }
                    else if (DateTimeUtils.GreatThan(
                        syncHeaderPair.JalneLixSyncHeader.LastUpdate,
                        syncHeaderPair.JalneLixLastSyncDate)
                        && DateTimeUtils.GreatThan(
                        syncHeaderPair.ExternalSyncHeader.LastUpdate, 
                        syncHeaderPair.ExternalLastSyncdate))
                    {
                        // Both sides changed since their last sync, so the later LastUpdate wins,
                        // as DateTimeUtils compares them. For example, JalneLix at 10:05 and
                        // external at 10:07, both after a 10:00 last sync, go to
                        // updateFromExternal. Equal LastUpdate values go to neither list.
                        if (DateTimeUtils.GreatThan(
                            syncHeaderPair.JalneLixSyncHeader.LastUpdate, 
                            syncHeaderPair.ExternalSyncHeader.LastUpdate))
                        {
                            // update from jalnelix
                            // add to update list
                            updateFromJalneLixSyncHeaders.Add(syncHeaderPair);
                        }
                        else if (DateTimeUtils.LessThan(
                           syncHeaderPair.JalneLixSyncHeader.LastUpdate,
                            syncHeaderPair.ExternalSyncHeader.LastUpdate))
                        {
                            // update from external
                            // add to update list
                            updateFromExternalSyncHeaders.Add(syncHeaderPair);
                        }
                        // else do nothing
                    }
                    else if (DateTimeUtils.GreatThan(
                        syncHeaderPair.JalneLixSyncHeader.LastUpdate, 
                        syncHeaderPair.JalneLixLastSyncDate))
                    {
                        // update from jalnelix
                        // add to update list
                        updateFromJalneLixSyncHeaders.Add(syncHeaderPair);
                    }
                    else if (DateTimeUtils.GreatThan(
                        syncHeaderPair.ExternalSyncHeader.LastUpdate,
                        syncHeaderPair.ExternalLastSyncdate))
                    {
                        // update from external
                        // add to update list
                        updateFromExternalSyncHeaders.Add(syncHeaderPair);
                    }
                    // else do nothing
                }
            }

            // post process (call for override)
            var (postProcessedAddFromJalneLixSyncHeaders, errorPairHeaders1) =
                PostProcessAddFromJalneLixList(addFromJalneLixSyncHeaders);
            // Each hook returns the list to keep and a list of error pairs. The kept list replaces
            // the original, so an override can drop items. The default hooks return their input
            // and no errors, which leaves the error loops idle.
            addFromJalneLixSyncHeaders = postProcessedAddFromJalneLixSyncHeaders;

            // mark error
            foreach (BaseSyncHeaderPair<TJalneLixId, TExternalId> errorHeaderPair in errorPairHeaders1)
            {
                // update state to database
                BaseSyncHeaderPair<TJalneLixId, TExternalId> headerPair = ChangeSyncHeaderPairState(
                    errorHeaderPair,
                    false, false);
                // With isSynced false, ChangeSyncHeaderPairState sets Failed on a two-sided pair
                // unless its state is None, and sets None on a one-sided pair. Update then
                // persists that state, and a throw there stops the remaining hooks from running.
                Update(headerPair);
            }

            // The hooks run in the same order as the returned tuple, and each one is followed by
            // its own error loop.
            var (postProcessedUpdateFromJalneLixSyncHeaders, errorHeaderPairs2) =
              PostProcessUpdateFromJalneLixList(updateFromJalneLixSyncHeaders);
            updateFromJalneLixSyncHeaders = postProcessedUpdateFromJalneLixSyncHeaders;

            // mark error
            foreach (BaseSyncHeaderPair<TJalneLixId, TExternalId> errorHeaderPair in errorHeaderPairs2)
            {
                // update state to database
                BaseSyncHeaderPair<TJalneLixId, TExternalId> headerPair = ChangeSyncHeaderPairState(
                    errorHeaderPair,
                    false, false);
                Update(headerPair);
            }

            var (postProcessedDeleteFromJalneLixSyncHeaders, errorHeaderPairs3) =
                PostProcessDeleteFromJalneLixList(deleteFromJalneLixSyncHeaders);
            deleteFromJalneLixSyncHeaders = postProcessedDeleteFromJalneLixSyncHeaders;

            // mark error
            foreach (BaseSyncHeaderPair<TJalneLixId, TExternalId> errorHeaderPair in errorHeaderPairs3)
            {
                // update state to database
                BaseSyncHeaderPair<TJalneLixId, TExternalId> headerPair = ChangeSyncHeaderPairState(
                    errorHeaderPair,
                    false, false);
                Update(headerPair);
            }

            var (postProcessedAddFromExternalSyncHeaders, errorHeaderPairs4) =
                PostProcessAddFromExternalList(addFromExternalSyncHeaders);
            addFromExternalSyncHeaders = postProcessedAddFromExternalSyncHeaders;

            // mark error
            foreach (BaseSyncHeaderPair<TJalneLixId, TExternalId> errorHeaderPair in errorHeaderPairs4)
            {
                // update state to database
                BaseSyncHeaderPair<TJalneLixId, TExternalId> headerPair = ChangeSyncHeaderPairState(
                    errorHeaderPair,
                    false, false);
                Update(headerPair);
            }

            var (postProcessedUpdateFromExternalSyncHeaders, errorHeaderPairs5) =
                PostProcessUpdateFromExternalList(updateFromExternalSyncHeaders);
            updateFromExternalSyncHeaders = postProcessedUpdateFromExternalSyncHeaders;

            // mark error
            foreach (BaseSyncHeaderPair<TJalneLixId, TExternalId> errorHeaderPair in errorHeaderPairs5)
            {
                // update state to database
                BaseSyncHeaderPair<TJalneLixId, TExternalId> headerPair = ChangeSyncHeaderPairState(
                    errorHeaderPair,
                    false, false);
                Update(headerPair);
            }

            var (postProcessedDeleteFromExternalSyncHeaders, errorHeaderPairs6) =
                PostProcessDeleteFromExternalList(deleteFromExternalSyncHeaders);
            deleteFromExternalSyncHeaders = postProcessedDeleteFromExternalSyncHeaders;

            // mark error
            foreach (BaseSyncHeaderPair<TJalneLixId, TExternalId> errorHeaderPair in errorHeaderPairs6)
            {
                // update state to database
                BaseSyncHeaderPair<TJalneLixId, TExternalId> headerPair = ChangeSyncHeaderPairState(
                    errorHeaderPair,
                    false, false);
                Update(headerPair);
            }

            return (addFromJalneLixSyncHeaders,
                updateFromJalneLixSyncHeaders,
                deleteFromJalneLixSyncHeaders,
                addFromExternalSyncHeaders,
                updateFromExternalSyncHeaders,
                deleteFromExternalSyncHeaders);
        }

        /// <summary>
        /// The default hook keeps every pair and reports no errors; the five hooks below behave the
        /// same way.
        /// </summary>
        protected virtual (List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>, List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>)
            PostProcessDeleteFromExternalList(
            List<BaseSyncHeaderPair<TJalneLixId, TExternalId>> deleteFromExternalList)
        {
            return (deleteFromExternalList, new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>());
        }

        protected virtual (List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>, List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>)
            PostProcessUpdateFromExternalList(
            List<BaseSyncHeaderPair<TJalneLixId, TExternalId>> updateFromExternalList)
        {
            return (updateFromExternalList, new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>());
        }

        protected virtual (List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>, List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>)
            PostProcessAddFromExternalList(
            List<BaseSyncHeaderPair<TJalneLixId, TExternalId>> addFromExternalList)
        {
            return (addFromExternalList, new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>());
        }

        protected virtual (List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>, List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>)
            PostProcessDeleteFromJalneLixList(
            List<BaseSyncHeaderPair<TJalneLixId, TExternalId>> deleteFromJalneLixList)
        {
            return (deleteFromJalneLixList, new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>());
        }

        protected virtual (List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>, List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>)
            PostProcessUpdateFromJalneLixList(
            List<BaseSyncHeaderPair<TJalneLixId, TExternalId>> updateFromJalneLixList)
        {
            return (updateFromJalneLixList, new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>());
        }

        protected virtual (List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>, List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>)
            PostProcessAddFromJalneLixList(
            List<BaseSyncHeaderPair<TJalneLixId, TExternalId>> addFromJalneLixList)
        {
            return (addFromJalneLixList, new List<BaseSyncHeaderPair<TJalneLixId, TExternalId>>());
        }

        /// <summary>
        /// Gathers the inputs for the pairing. Each side is loaded from its last synced date. When
        /// either side is not read in full, the unsuccessful id pairs are loaded, and for each side
        /// that is not read in full the headers those pairs reference are fetched by id, so
        /// unchanged records of earlier failed pairs are tried again. Finally, the valid id pairs
        /// for all loaded ids are collected and keyed by their Guid.
        /// </summary>
        protected virtual (
            IDictionary<TJalneLixId, TJalneLixSyncHeader> jalneLixSyncHeaders,
            IDictionary<TExternalId, TExternalSyncHeader> externalSyncHeaders,
            IDictionary<Guid, BaseHeaderIdPair<TJalneLixId, TExternalId>> headerIdPairIdPairs,
            bool isReadAllJalneLixHeaders,
            bool isReadAllExternalHeaders)
            LoadAllRelatedDatas(DateTime jalneLixLastSyncedDateTime,
            DateTime externalLastSyncedDateTime)
        {
            // Whether a side counts as a full read depends only on its date, as
            // SyncConfigAnalyzerHelper decides. The flag later makes headers missing from a full
            // read count as removed.
            var isReadAllJalneLixHeaders = SyncConfigAnalyzerHelper.IsJalneLixFullSync(jalneLixLastSyncedDateTime);
            var isReadAllExternalHeaders = SyncConfigAnalyzerHelper.IsExternalFullSync(externalLastSyncedDateTime);

            // load all jalnelix syncHeaders
            IDictionary<TJalneLixId, TJalneLixSyncHeader> jalneLixSyncHeaders =
                m_jalneLixEntityHeaderService.LoadAllHeaders(jalneLixLastSyncedDateTime);

            // load all external syncHeaders
            IDictionary<TExternalId, TExternalSyncHeader> externalSyncHeaders =
                m_externalEntityHeaderService.LoadAllHeaders(externalLastSyncedDateTime);

            // The list starts empty, so when both sides are read in full no unsuccessful pairs are
            // loaded and no headers are fetched by id.
            IEnumerable<BaseHeaderIdPair<TJalneLixId, TExternalId>> headerIdPairs = new List<BaseHeaderIdPair<TJalneLixId, TExternalId>>();
            // load all on sync idHeaderPair: sync fail or delete fail
            if (!isReadAllJalneLixHeaders || !isReadAllExternalHeaders)
            {
                // load all unsuccess on sync header pair
                headerIdPairs = m_headerIdPairService.LoadAllUnSuccessHeaderPairs();
            }

            // load missing data in jalnelix syncHeaders
            if (!isReadAllJalneLixHeaders)
            {
                // Default ids are left out, so a pair with no JalneLix side adds nothing to this
                // lookup.
                IList<TJalneLixId> missingJalneLixIds = headerIdPairs
                    .Where(m => !m.JalneLixId.IsDefault())
                    .Select(m => m.JalneLixId)
                    .ToList();

                if (missingJalneLixIds.Count != 0)
                {
                    var missingJalneLixSyncHeaders = m_jalneLixEntityHeaderService.LoadAllHeaders(missingJalneLixIds);
                    foreach (var missingJalneLixSyncHeader in missingJalneLixSyncHeaders)
                    {
                        // The indexer overwrites a header already loaded by date with the one
                        // fetched by id.
                        jalneLixSyncHeaders[missingJalneLixSyncHeader.Key] = missingJalneLixSyncHeader.Value;
                    }
                }
            }

            // load missing data in external syncHeaders
            if (!isReadAllExternalHeaders)
            {
                IList<TExternalId> missingExternalIds = headerIdPairs
                    .Where(m => !m.ExternalId.IsDefault())
                    .Select(m => m.ExternalId)
                    .ToList();

                if (missingExternalIds.Count != 0)
                {
                    var missingExternalSyncHeaders = m_externalEntityHeaderService.LoadAllHeaders(missingExternalIds);
                    foreach (var missingExternalSyncHeader in missingExternalSyncHeaders)
                    {
                        externalSyncHeaders[missingExternalSyncHeader.Key] = missingExternalSyncHeader.Value;
                    }
                }
            }

            // load all related datas
            var allHeaderPairIdPairs = m_headerIdPairService.LoadAllValidHeaderPairs(
                jalneLixSyncHeaders.Keys.ToList(),
                externalSyncHeaders.Keys.ToList());

            // Pairs are keyed by the id pair's Guid, and a Guid returned twice keeps the later
            // pair.
            var headerPairIdPairs = new Dictionary<Guid, BaseHeaderIdPair<TJalneLixId, TExternalId>>();
            foreach (var headerPair in allHeaderPairIdPairs)
            {
                headerPairIdPairs[headerPair.Id] = headerPair;
            }
            return (jalneLixSyncHeaders, externalSyncHeaders, headerPairIdPairs, isReadAllJalneLixHeaders, isReadAllExternalHeaders);
        }

        /// <summary>
        /// Returns the JalneLix date first and the external date second. The values are those set
        /// by the latest GetSyncHeaderPairs, or the rolled-back ones after a failed Update.
        /// </summary>
        public (DateTime dateTime1, DateTime dateTime2) GetRefreshDateTime()
        {
            return (m_jalneLixRefreshDateTime, m_externalRefreshDateTime);
        }

        /// <summary>
        /// Hook called after each successful Update with the id pairs the id-pair service returned;
        /// the default does nothing.
        /// </summary>
        protected virtual void UpdateSyncTimeStamp(IEnumerable<BaseHeaderIdPair<TJalneLixId, TExternalId>> headerIdPairs)
        {

        }

        /// <summary>
        /// Restores both refresh dates to the inputs of the latest GetSyncHeaderPairs call, so
        /// dates advanced by this run are not handed out after a failed write.
        /// </summary>
        protected virtual void UpdateSyncTimeStampWhenError(BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair)
        {
            m_jalneLixRefreshDateTime = m_lastJalneLixRefreshDateTime;
            m_externalRefreshDateTime = m_lastExternalRefreshDateTime;
        }

        #endregion

        #region Header Pair

        /// <summary>
        /// Turns a stored id pair into a sync pair. It returns null for a pair in state None, which
        /// leaves both of its headers to the matching passes.
        /// </summary>
        protected virtual BaseSyncHeaderPair<TJalneLixId, TExternalId> BuildSyncHeaderPairWithExistIdPair(
            BaseHeaderIdPair<TJalneLixId, TExternalId> idHeaderPair,
            TJalneLixSyncHeader jalneLixSyncHeader,
            TExternalSyncHeader externalSyncHeader,
            bool isReadAllJalneLixHeaders,
            bool isReadAllExternalHeaders)
        {
            if (idHeaderPair.HeaderPairState == HeaderPairState.None)
            {
                return null;
            }

            // if sync header still not full sync so that need read missing data
            // validate jalneLixSyncHeader and externalSyncHeader

            if (jalneLixSyncHeader == null)
            {
                // A missing JalneLix header gets a placeholder with no LastUpdate. Its IsRemoved
                // equals the full-read flag, so a record absent from a full read counts as
                // deleted, while one absent from an incremental read only means it did not change.
                jalneLixSyncHeader = new TJalneLixSyncHeader
                {
                    Id = idHeaderPair.JalneLixId,
                    LastUpdate = null,
                    IsRemoved = isReadAllJalneLixHeaders
                };
            }
            var jalneLixEntityHeader = CreateJalneLixEntityHeader(jalneLixSyncHeader);

            if (externalSyncHeader == null)
            {
                // The same placeholder rule applies to the external side.
                externalSyncHeader = new TExternalSyncHeader
                {
                    Id = idHeaderPair.ExternalId,
                    LastUpdate = null,
                    IsRemoved = isReadAllExternalHeaders
                };
            }
            var externalEntityHeader = CreateExternalEntityHeader(externalSyncHeader);

            // data should match because id is match, so that build sync header pair.
            var headerPair = CreateSyncHeaderPair(
                jalneLixEntityHeader,
                externalEntityHeader);
            // The last-sync dates and the state come from the stored id pair. GetSyncList compares
            // each side's LastUpdate against these dates to detect edits.
            headerPair.JalneLixLastSyncDate = idHeaderPair.JalneLixLastSync;
            headerPair.ExternalLastSyncdate = idHeaderPair.ExternalLastSync;
            headerPair.HeaderPairState = idHeaderPair.HeaderPairState;

            return headerPair;
        }

        /// <summary>
        /// Virtual so a subclass can supply its own EntityHeader. The pairing passes and
        /// BuildSyncHeaderPairWithExistIdPair wrap every loaded or placeholder JalneLix header
        /// through it.
        /// </summary>
        public virtual EntityHeader<TJalneLixId> CreateJalneLixEntityHeader(SyncHeader<TJalneLixId> jalneLixSyncHeader)
        {
            var jalneLixEntityHeader = new EntityHeader<TJalneLixId>(jalneLixSyncHeader);
            return jalneLixEntityHeader;
        }

        /// <summary>
        /// This is the external counterpart of CreateJalneLixEntityHeader and is used at the same
        /// points.
        /// </summary>
        public virtual EntityHeader<TExternalId> CreateExternalEntityHeader(SyncHeader<TExternalId> externalSyncHeader)
        {
            var externalEntityHeader = new EntityHeader<TExternalId>(externalSyncHeader);
            return externalEntityHeader;
        }

        /// <summary>
        /// Every pair this class builds comes from here, including the one-sided pairs for removed
        /// headers and the splits in GetSyncList, so an override affects all of them.
        /// </summary>
        public virtual BaseSyncHeaderPair<TJalneLixId, TExternalId> CreateSyncHeaderPair(
            EntityHeader<TJalneLixId> jalneLixEntityHeader,
            EntityHeader<TExternalId> externalEntityHeader)
        {
            var syncHeaderPair = new BaseSyncHeaderPair<TJalneLixId, TExternalId>(
                jalneLixEntityHeader,
                externalEntityHeader);

            return syncHeaderPair;
        }

        /// <summary>
        /// Returns a new instance of the concrete header type, typed as its SyncHeader base and
        /// carrying the parameterless constructor's defaults.
        /// </summary>
        public virtual SyncHeader<TJalneLixId> CreateDefaultJalneLixSyncHeader()
        {
            return new TJalneLixSyncHeader();
        }

        public virtual SyncHeader<TExternalId> CreateDefaultExternalSyncHeader()
        {
            return new TExternalSyncHeader();
        }

        /// <summary>
        /// Set the sync state of current header pair.
        /// Success set to synced state, failed set to un-sync state.
        /// </summary>
        /// <param name="oldSyncHeaderPair"></param>
        /// <param name="isSynced"></param>
        /// <param name="syncSuccess"></param>
        public BaseSyncHeaderPair<TJalneLixId, TExternalId> ChangeSyncHeaderPairState(
            BaseSyncHeaderPair<TJalneLixId, TExternalId> oldSyncHeaderPair,
            bool isSynced, bool syncSuccess)
        {
            // if packed up sync header pair which is null on either side that means delete or not exists
            if (oldSyncHeaderPair.JalneLixSyncHeader == null
                || oldSyncHeaderPair.ExternalSyncHeader == null)
            {
                // A one-sided pair is set to None whatever the flags are. For example, the error
                // loops in GetSyncList mark an unmatched add pair None rather than Failed.
                oldSyncHeaderPair.HeaderPairState = HeaderPairState.None;
                return oldSyncHeaderPair;
            }

            if (isSynced)
            {
                if (syncSuccess)
                {
                    oldSyncHeaderPair.HeaderPairState = HeaderPairState.Sync;
                    return oldSyncHeaderPair;
                }
                else
                {
                    oldSyncHeaderPair.HeaderPairState = HeaderPairState.Failed;
                    return oldSyncHeaderPair;
                }
            }

            // With isSynced false, a pair already in None keeps that state and any other state
            // becomes Failed. For example, a Sync pair that a hook reports as an error turns
            // Failed.
            if (oldSyncHeaderPair.HeaderPairState == HeaderPairState.None)
            {
                return oldSyncHeaderPair;
            }

            oldSyncHeaderPair.HeaderPairState = HeaderPairState.Failed;
            return oldSyncHeaderPair;
        }

        /// <summary>
        /// This is the single write path for pair state. The id pairs the service returns are
        /// passed to UpdateSyncTimeStamp. On any exception the refresh dates are rolled back
        /// through UpdateSyncTimeStampWhenError and the exception is rethrown, so a failure inside
        /// GetSyncHeaderPairs or GetSyncList stops that call.
        /// </summary>
        public virtual void Update(
            BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair)
        {
            try
            {
                var headerIdPairs = m_headerIdPairService.Update(syncHeaderPair);

                UpdateSyncTimeStamp(headerIdPairs);
            }
            catch (Exception)
            {
                UpdateSyncTimeStampWhenError(syncHeaderPair);
                throw;
            }
        }

        /// <summary>
        /// Returns default when the pair or its JalneLix side is null, so one-sided pairs are keyed
        /// with the default id on their missing side.
        /// </summary>
        internal TJalneLixId GetJalneLixId(BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair)
        {
            if (syncHeaderPair?.JalneLixSyncHeader != null)
            {
                return syncHeaderPair.JalneLixSyncHeader.Id;
            }
            return default;
        }
        /// <summary>
        /// This mirrors GetJalneLixId for the external side.
        /// </summary>
        internal TExternalId GetExternalId(BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair)
        {
            if (syncHeaderPair?.ExternalSyncHeader != null)
            {
                return syncHeaderPair.ExternalSyncHeader.Id;
            }

            return default;
        }

        #endregion
    }
}
