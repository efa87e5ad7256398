/*
 * Loads and stores the WordPress sync settings as a JSON file at the path given to the
 * constructor. Get falls back to a default configuration when the file is missing or unreadable,
 * or when reading yields null, so callers always get an object back. Save writes the object back
 * and creates the folder first if needed.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using Microsoft.Extensions.Logging;
using System.Reflection;
using System.IO;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressConfigurationDao : IWordPressConfigurationDao
    {
        private static readonly ILogger m_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly string _configFile;
        public WordPressConfigurationDao(string configFile)
        {
            _configFile = configFile;
        }
        
        public WordPressSyncConfig Get()
        {
            WordPressSyncConfig syncConfig = null;

            if (File.Exists(_configFile))
            {
                try
                {
                    syncConfig = JsonUtils.FromJsonFile<WordPressSyncConfig>(_configFile, null);
                }
                catch (Exception e)
                {
                    m_logger.LogError(e, MakeUsAGlobalizationCandidate.DescribeMe(20468), _configFile);
                }
            }

            // The defaults enable every add, update and delete direction on both sides and use
            // automatic mode. Both last-synced times start at Constants.MinSyncDate, so the first
            // sync covers everything from that date, and WordPressConfig stays null until it is
            // set.
            if (syncConfig == null)
            {
                syncConfig = new WordPressSyncConfig();

                syncConfig.IsEnabled = true;
                syncConfig.IsSyncAddFromJalneLix = true;
                syncConfig.IsSyncUpdateFromJalneLix = true;
                syncConfig.IsSyncDeleteFromJalneLix = true;
                syncConfig.IsSyncAddFromExternal = true;
                syncConfig.IsSyncUpdateFromExternal = true;
                syncConfig.IsSyncDeleteFromExternal = true;
                syncConfig.SyncMode = SyncMode.Auto;
                syncConfig.LastSyncedJalneLixDateTime = Constants.MinSyncDate;
                syncConfig.LastSyncedExternalDateTime = Constants.MinSyncDate;
                
                syncConfig.WordPressConfig = null;
            }

            return syncConfig;
        }

        public void Save(WordPressSyncConfig syncConfig)
        {
            FileInfo fileInfo = new FileInfo(_configFile);
            DirectoryInfo directory = fileInfo.Directory;
            
            // The folder is created outside the try block, so a failure there reaches the caller.
            if (!directory.Exists)
            {
                directory.Create();
            }

            try
            {
                // Write failures are only logged, so the caller gets no sign that the file was not
                // saved.
                JsonUtils.ToJsonFile(syncConfig, _configFile, null, false);
            }
            catch (Exception e)
            {
                m_logger.LogError(e, MakeUsAGlobalizationCandidate.DescribeMe(20580),  _configFile);
            }
        }
    }
}
