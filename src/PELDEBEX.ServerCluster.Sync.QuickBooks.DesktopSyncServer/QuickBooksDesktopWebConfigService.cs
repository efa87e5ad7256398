/*
 * Keeps the QuickBooks Web Connector server settings in a JSON file of string key/value pairs and
 * hands them out as a typed config object. The first Get call loads the file under a lock into a
 * case-insensitive dictionary, fills in defaults for missing keys, and saves the file if it added
 * any. It then builds the cached object that later calls return. Set replaces the cached object,
 * writes every value back into the dictionary as text and saves the whole file, which is the same
 * form Load reads again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// Configable QBD Web Service.
    /// </summary>
    public class QuickBooksDesktopWebConfigService : IQuickBooksDesktopWebConfigService
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(typeof(QuickBooksDesktopWebConfigService));
        /// <summary>
        /// Held by the first load in Get and by Set, so the two never change the dictionary or
        /// write the file at the same time.
        /// </summary>
        private readonly object _syncRoot = new object();
        private readonly string _configFile;
        /// <summary>
        /// In-memory copy of the file; keys compare case-insensitively, so a key written as "port"
        /// in the file still matches "Port".
        /// </summary>
        private readonly IDictionary<string, string> _dictionary;
        /// <summary>
        /// Null until the first Get or Set fills it.
        /// </summary>
        private IQuickBooksDesktopWebConfig _quickBooksDesktopWebConfig;

        //Ignore Spelling: QBXML

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickBooksDesktopWebConfigService"/> class.
        /// </summary>
        /// <param name="configFile">The config file.</param>
        public QuickBooksDesktopWebConfigService(string configFile)
        {
            _configFile = configFile;
            _dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        private void Save()
        {
            // Writes every entry, not only changed ones, so the file always mirrors the whole
            // dictionary.
            _dictionary.ToJsonFile(_configFile); //This also creates file if not exists.
        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        private void Load()
        {
            // When the file is missing the dictionary stays empty, every default below is added,
            // and the file is then written.
            if (File.Exists(_configFile))
                try
                {
                    var dictionaryObj = _configFile.FromJsonFile<Dictionary<string, string>>();
                    // Cleared first so entries from an earlier failed or partial load don't
                    // remain.
                    _dictionary.Clear();
                    // Two keys in the file that differ only by case make Add throw here, because
                    // the target dictionary ignores case; the catch logs and rethrows it.
                    foreach (var key in dictionaryObj.Keys)
                        _dictionary.Add(key, dictionaryObj[key]);
                }
                catch (Exception ex)
                {
                    // A corrupt or unreadable file is logged and the error passed on, so the defaults
                    // below never overwrite it; only a missing file is made from them.
                    Logger.LogError(ex, "Load");
                    throw;
                }

            // Defaults fill only keys the file lacks and never replace a stored value; the random
            // AccessID and TokenKey are generated on every call but kept only when missing, so
            // once saved they stay fixed.
            var defaultDic = new Dictionary<string, object>
            {
                {"Port", 8085},
                {"Country", "USA"},
                {"QBXMLMajorVersion", 13},
                {"QBXMLMinorversion", 0},
                {"AppID", new Guid("f0e2dbfc-517c-46a8-81de-c38ce0a2a575")},
                {"Schema", "http://localhost:8085/qbwc"},
                {"AccessID", RandomPassword.Generate(6, 8) ?? ""},
                {"TokenKey", RandomPassword.Generate(8, 10) ?? ""},
                {"TicketId", "TicketId"}
            };
            // Set when any default was added, so the file is rewritten only when something
            // actually changed.
            var b = false;
            foreach (var key in defaultDic.Keys)
                if (!_dictionary.ContainsKey(key))
                {
                    // Ints are formatted with invariant culture and anything else, such as the
                    // Guid, uses its own ToString; for example, Port 8085 is stored as "8085".
                    _dictionary[key] = (defaultDic[key] as int?)?.ToString(CultureInfo.InvariantCulture) ?? defaultDic[key]?.ToString();
                    b = true;
                }

            if (b) Save();
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <returns></returns>
        public IQuickBooksDesktopWebConfig Get()
        {
            // Once built, the cached object is returned without taking the lock.
            if (_quickBooksDesktopWebConfig != null) return _quickBooksDesktopWebConfig;
            using (TimedLock.Lock(_syncRoot))
            {
                // Checked again inside the lock because another thread may have built the object
                // while this one waited.
                if (_quickBooksDesktopWebConfig == null)
                {
                    Load();

                    // After Load every key exists, so no lookup misses; a value that won't parse,
                    // such as "abc" for Port, throws here and leaves the cache null, so the next
                    // Get loads again.
                    _quickBooksDesktopWebConfig = new QuickBooksDesktopWebConfig
                    {
                        Port = Convert.ToInt32(_dictionary["Port"]),
                        Country = _dictionary["Country"],
                        QbXmlMajorVersion = Convert.ToInt16(_dictionary["QBXMLMajorVersion"]),
                        QbXmlMinorversion = Convert.ToInt16(_dictionary["QBXMLMinorversion"]),
                        AppId = Guid.Parse(_dictionary["AppID"]),
                        Schema = _dictionary["Schema"],
                        AccessId = _dictionary["AccessID"],
                        TokenKey = _dictionary["TokenKey"],
                        TicketId = _dictionary["TicketId"]
                    };
                }
            }

            return _quickBooksDesktopWebConfig;
        }

        /// <summary>
        /// Gets the configable configuration.
        /// </summary>
        /// <returns></returns>
        public IConfigubleQuickBooksDesktopWebConfig GetConfigableConfig()
        {
            // Called only to make sure the cache is filled; its return value is not needed.
            Get();

            // Each field is copied into a new object, so a caller editing the returned config
            // doesn't change the cached one.
            QuickBooksDesktopWebConfig viewModel = new()
            {
                Port = _quickBooksDesktopWebConfig.Port,
                Country = _quickBooksDesktopWebConfig.Country,
                QbXmlMajorVersion = _quickBooksDesktopWebConfig.QbXmlMajorVersion,
                QbXmlMinorversion = _quickBooksDesktopWebConfig.QbXmlMinorversion,
                AppId = _quickBooksDesktopWebConfig.AppId,
                Schema = _quickBooksDesktopWebConfig.Schema,
                AccessId = _quickBooksDesktopWebConfig.AccessId,
                TokenKey = _quickBooksDesktopWebConfig.TokenKey,
                TicketId = _quickBooksDesktopWebConfig.TicketId
            };

            return viewModel;
        }

        /// <summary>
        /// Sets the specified quick books desktop web configuration.
        /// </summary>
        /// <param name="quickBooksDesktopWebConfig">The quick books desktop web configuration.</param>
        public void Set(IQuickBooksDesktopWebConfig quickBooksDesktopWebConfig)
        {
            // A null argument leaves both the cache and the file unchanged.
            if (quickBooksDesktopWebConfig == null)
                return;

            // The caller's own object becomes the cache rather than a copy, so Get returns that
            // same instance from now on.
            _quickBooksDesktopWebConfig = quickBooksDesktopWebConfig;

            using (TimedLock.Lock(_syncRoot))
            {
                SetValue("Port", _quickBooksDesktopWebConfig.Port);
                SetValue("Country", _quickBooksDesktopWebConfig.Country);
                SetValue("QBXMLMajorVersion", _quickBooksDesktopWebConfig.QbXmlMajorVersion);
                SetValue("QBXMLMinorversion", _quickBooksDesktopWebConfig.QbXmlMinorversion);
                SetValue("AppID", _quickBooksDesktopWebConfig.AppId);
                SetValue("Schema", _quickBooksDesktopWebConfig.Schema);
                SetValue("AccessID", _quickBooksDesktopWebConfig.AccessId);
                SetValue("TokenKey", _quickBooksDesktopWebConfig.TokenKey);
                SetValue("TicketId", _quickBooksDesktopWebConfig.TicketId);
                // Saved inside the lock so the file is written from a dictionary no other Set is
                // changing.
                Save();
            }
        }

        private void SetValue(string key, object value)
        {
            // Same formatting rule as the defaults in Load; a null value is stored as null.
            _dictionary[key] = (value as int?)?.ToString(CultureInfo.InvariantCulture) ?? value?.ToString();
        }
    }
}
