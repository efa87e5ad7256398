/*
 * Keeps the ids of form entries that failed to import in a JSON file that holds a set of integers.
 * AddFailedEntryId reads the file, adds the id and writes the whole set back, all under one static
 * lock that every instance shares, so callers in the same process do not lose each other's ids.
 * When the file is missing, the set already in memory is used. When the file cannot be read, the
 * error is logged and the set is replaced by an empty one before the new id is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixInvoiceFormFailedEntryDao : IJalneLixInvoiceFormFailedEntryDao
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Replaced on each Load. A HashSet means an id that fails on several passes is still
        /// stored once.
        /// </summary>
        private HashSet<int> _failedEntryIds;
        private readonly string _configFile;

        private static readonly object Lockobj = new object();

        public JalneLixInvoiceFormFailedEntryDao(string configFile)
        {
            _configFile = configFile;
            _failedEntryIds = new HashSet<int>();
        }

        private void Load()
        {
            // The lock is static, so two instances pointed at the same file still take turns
            // reading and writing it.
            using (TimedLock.Lock(Lockobj))
            {
                if (!File.Exists(_configFile))
                {
                    return;
                }
                try
                {
                    _failedEntryIds = JsonUtils.FromJsonFile<HashSet<int>>(_configFile);
                    if (_failedEntryIds == null)
                    {
                        _failedEntryIds = new HashSet<int>();
                    }
                } catch (Exception e)
                {
                    Logger.LogError(e, "Unable to load form config from '{_configFile}'.  This will be overwritten by defaults.");
                    _failedEntryIds = new HashSet<int>();
                }
            }
        }

        private void Save()
        {
            using (TimedLock.Lock(Lockobj))
            {
                JsonUtils.ToJsonFile(_failedEntryIds, _configFile);
            }
        }

        public void AddFailedEntryId(int entryId)
        {
            using (TimedLock.Lock(Lockobj))
            {
                Load();
                _failedEntryIds.Add(entryId);
                Save();
            }
        }
    }
}
