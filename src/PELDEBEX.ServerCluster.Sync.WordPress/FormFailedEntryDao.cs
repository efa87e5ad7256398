/*
 * Keeps a persisted set of form entry IDs in a JSON file. Each add reloads the file into memory,
 * adds the ID and writes the whole set back, all inside one lock. Because the set is a HashSet,
 * adding an ID that is already recorded leaves the written content unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class FormFailedEntryDao : IFormFailedEntryDao
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly string _configFile;
        /// <summary>
        /// The lock is static, so every instance in the process shares it, whichever file that
        /// instance targets.
        /// </summary>
        private static readonly object LockInstance = new object();

        /// <summary>
        /// Replaced wholesale on each successful Read rather than merged with the file's content.
        /// </summary>
        private HashSet<int> _failedIds;

        public FormFailedEntryDao(string configFile)
        {
            _configFile = configFile;
            _failedIds = new HashSet<int>();
        }

        private void Read()
        {
            using (TimedLock.Lock(LockInstance))
            {
                // When the file does not exist, the set in memory is kept as it is, so a new
                // instance's first add writes a file holding only that ID.
                if (File.Exists(_configFile))
                {
                    try
                    {
                        _failedIds = _configFile.FromJsonFile<HashSet<int>>();
                        if (_failedIds == null)
                        {
                            _failedIds = new HashSet<int>();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex, "Read() --> Could not read failed entry config file.");
                        // A file that fails to parse is treated as empty, so the next Write
                        // replaces its content with only the newly added ID.
                        _failedIds = new HashSet<int>();
                    }
                }
            }
        }

        private void Write()
        {
            using (TimedLock.Lock(LockInstance))
            {
                // Serializes the full set each time, replacing the file's previous content.
                _failedIds.ToJsonFile(_configFile);
            }
        }

        /// <summary>
        /// Read, add and Write run under one hold of the lock, so adds within the process do not
        /// overwrite each other.
        /// </summary>
        public void AddFailedEntryId(int entryId)
        {
            using (TimedLock.Lock(LockInstance))
            {
                Read();
                _failedIds.Add(entryId);
                Write();
            }
        }
    }
}
