/*
 * Keeps the last-synced times and result for each account and entity type in a JSON file. They are
 * held in a static dictionary keyed first by account Id and then by entity type. The dictionary is
 * loaded from the file on the first get or update under a static lock, and every instance shares
 * it. GetSyncResult copies the stored times into the caller's SyncConfig, or MinSyncDate when
 * nothing is stored. UpdateSyncResult replaces the entry with the config's times and the new
 * result, then rewrites the whole file while still holding the lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// Outlook sync result service
    /// </summary>
    public class OutlookSyncResultService : IOutlookSyncResultService
    {
        private readonly ILogger _logger;
        private readonly string _jsonFile;
        /// <summary>
        /// Static like the dictionary it guards, so all instances serialize against one lock.
        /// </summary>
        private static readonly object Locker = new object();
        /// <summary>
        /// Null until the first get or update loads it.
        /// </summary>
        private static IDictionary<Guid, IDictionary<OutlookSyncEntityType, SyncResult>> _syncResults;
        public OutlookSyncResultService(ILoggerFactory loggerFactory, string configFile)
        {
            _logger = loggerFactory.CreateLogger<OutlookSyncResultService>();
            _jsonFile = configFile;
        }
        /// <summary>
        /// Get sync result for account and sync type
        /// </summary>
        /// <param name="account">Outlook account</param>
        /// <param name="syncType">Entity type</param>
        /// <param name="syncConfig">The sync config of target entity type.</param>
        public void GetSyncResult(OutlookAccount account, OutlookSyncEntityType syncType, SyncConfig syncConfig)
        {
            // The lazy load and the lookups are guarded, as another account's update may write the
            // shared dictionary at the same time.
            SyncResult syncResult = null;
            using (TimedLock.Lock(Locker))
            {
                if (_syncResults == null)
                {
                    _syncResults = ReadSyncResultsFromFile();
                }
                if (_syncResults.TryGetValue(account.Id, out var entityTypeSyncResults))
                {
                    entityTypeSyncResults.TryGetValue(syncType, out syncResult);
                }
            }
            // With no entry for the account or the type, both times become MinSyncDate. The next
            // sync then works from the earliest date.
            if (syncResult == null)
            {
                syncResult = new SyncResult
                {
                    LastSyncedJalneLixDateTime = Constants.MinSyncDate,
                    LastSyncedExternalDateTime = Constants.MinSyncDate
                };
            }
            syncConfig.LastSyncedJalneLixDateTime = syncResult.LastSyncedJalneLixDateTime;
            syncConfig.LastSyncedExternalDateTime = syncResult.LastSyncedExternalDateTime;
        }

        /// <summary>
        /// Update sync result
        /// </summary>
        /// <param name="account">Outlook account</param>
        /// <param name="syncType">Entity type</param>
        /// <param name="syncConfig">Sync config</param>
        /// <param name="syncResult">Endpoint sync result</param>
        public void UpdateSyncResult(OutlookAccount account, OutlookSyncEntityType syncType, SyncConfig syncConfig, SyncResult syncResult)
        {
            using (TimedLock.Lock(Locker))
            {
                if (_syncResults == null)
                {
                    _syncResults = ReadSyncResultsFromFile();
                }
                // An account with no entry gets a new inner dictionary, stored before it is
                // filled.
                _syncResults.TryGetValue(account.Id, out var syncResults);
                if (syncResults == null)
                {
                    syncResults = new Dictionary<OutlookSyncEntityType, SyncResult>();
                    _syncResults[account.Id] = syncResults;
                }
                // The entry is replaced, not merged. Only Result comes from syncResult, while both
                // times come from syncConfig.
                syncResults[syncType] = new SyncResult
                {
                    Result = syncResult.Result,
                    LastSyncedExternalDateTime = syncConfig.LastSyncedExternalDateTime,
                    LastSyncedJalneLixDateTime = syncConfig.LastSyncedJalneLixDateTime
                };
                // Written inside the lock, so that no other update changes the dictionary while it
                // is serialized.
                WriteSyncResultsToFile();
            }
        }

        /// <summary>
        /// A missing file, a null deserialization result or a read error all yield an empty
        /// dictionary. A read error is only logged, so a broken file starts from MinSyncDate and is
        /// overwritten by the next update.
        /// </summary>
        private IDictionary<Guid, IDictionary<OutlookSyncEntityType, SyncResult>> ReadSyncResultsFromFile()
        {
            IDictionary<Guid, IDictionary<OutlookSyncEntityType, SyncResult>> result;
            if (File.Exists(_jsonFile))
            {
                try
                {
                    result = JsonUtils.FromJsonFile<IDictionary<Guid, IDictionary<OutlookSyncEntityType, SyncResult>>>(_jsonFile, null) ??
                        new Dictionary<Guid, IDictionary<OutlookSyncEntityType, SyncResult>>();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Error occurs while read sync result json file.");
                    result = new Dictionary<Guid, IDictionary<OutlookSyncEntityType, SyncResult>>();
                }
            }
            else
            {
                result = new Dictionary<Guid, IDictionary<OutlookSyncEntityType, SyncResult>>();
            }
            return result;
        }
        /// <summary>
        /// The directory is created before writing. Write errors are not caught here, so they reach
        /// the caller of UpdateSyncResult after the in-memory entry has already changed.
        /// </summary>
        private void WriteSyncResultsToFile()
        {
            if (_syncResults == null)
            {
                return;
            }
            Disk.SafeCreateDirectory(Path.GetDirectoryName(_jsonFile));
            JsonUtils.ToJsonFile(_syncResults, _jsonFile, null, false);
        }
    }
}
