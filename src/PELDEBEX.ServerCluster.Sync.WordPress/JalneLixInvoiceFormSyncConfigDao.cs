/*
 * Stores one JalneLixInvoiceFormSyncConfig per site URL in a JSON file that holds a dictionary
 * keyed by URL. Get rereads the file on every call and returns the stored entry, or a new one that
 * carries only the URL. SaveOrUpdate puts the entry into the in-memory map and writes the whole
 * map back without reloading first. The file therefore ends up as the last map loaded plus this
 * change. The lock is static and shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixInvoiceFormSyncConfigDao : IJalneLixInvoiceFormSyncConfigDao
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        private IDictionary<string, JalneLixInvoiceFormSyncConfig> _configs;
        private readonly string _configFile;

        private static readonly object Lockobj = new object();

        public JalneLixInvoiceFormSyncConfigDao(string configFile)
        {
            _configFile = configFile;
            // Keys ignore case, so URLs that differ only in case share one entry. After a load,
            // the map instead uses whatever comparer the deserializer produced.
            _configs = new Dictionary<string, JalneLixInvoiceFormSyncConfig>(StringComparer.InvariantCultureIgnoreCase);
        }

        public void SaveOrUpdate(JalneLixInvoiceFormSyncConfig jalneLixInvoiceFormSyncConfig)
        {
            if (jalneLixInvoiceFormSyncConfig == null)
            {
                throw new ArgumentNullException(nameof(jalneLixInvoiceFormSyncConfig));
            }
            if (string.IsNullOrWhiteSpace(jalneLixInvoiceFormSyncConfig.Url))
            {
                throw new ArgumentOutOfRangeException(nameof(jalneLixInvoiceFormSyncConfig), nameof(jalneLixInvoiceFormSyncConfig.Url));
            }
            // Replaces any entry with the same URL key, then writes every entry in the map.
            _configs[jalneLixInvoiceFormSyncConfig.Url] = jalneLixInvoiceFormSyncConfig;
            Save();
        }

        public JalneLixInvoiceFormSyncConfig Get(string url)
        {
            Load();
            if (_configs.TryGetValue(url, out var jalneLixInvoiceFormSyncConfig))
            {
                return jalneLixInvoiceFormSyncConfig;
            }
            // The new config is not added to the map, so nothing is written until SaveOrUpdate is
            // called with it.
            return new JalneLixInvoiceFormSyncConfig {Url = url};
        }

        private void Load()
        {
            using (TimedLock.Lock(Lockobj))
            {
                if (!File.Exists(_configFile))
                {
                    return;
                }
                try
                {
                    _configs = JsonUtils.FromJsonFile<IDictionary<string, JalneLixInvoiceFormSyncConfig>>(_configFile);
                    if (_configs == null)
                    {
                        // A file holding JSON null leaves an empty map, so Get then returns new
                        // configs.
                        _configs = new Dictionary<string, JalneLixInvoiceFormSyncConfig>();
                    }
                }
                catch (Exception e)
                {
                    // An unreadable file keeps the current map and the error is passed on, so the file is not written over.
                    Logger.LogError(e, "Unable to load form config from '{_configFile}'.", _configFile);
                    throw;
                }
            }
        }

        private void Save()
        {
            using (TimedLock.Lock(Lockobj))
            {
                JsonUtils.ToJsonFile(_configs, _configFile);
            }
        }
    }
}
