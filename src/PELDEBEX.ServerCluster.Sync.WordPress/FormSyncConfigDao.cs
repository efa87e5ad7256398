namespace PELDEBEX.ServerCluster.Sync.WordPress;

using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

/// <summary>
/// FormSyncConfigDao
/// </summary>
public class FormSyncConfigDao : IFormSyncConfigDao
{
    #region Private Fields
    /// <summary>
    /// Logger
    /// </summary>
    private static readonly ILogger mLogger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    /// <summary>
    /// Dictionary form
    /// </summary>
    private IDictionary<Guid, FormSyncConfig> mFormSyncConfig;

    /// <summary>
    /// The configuration file
    /// </summary>
    private readonly string mConfigFile;

    /// <summary>
    /// Instance lock
    /// </summary>
    private static readonly object mLock = new();
    #endregion

    /// <summary>
    /// Load file Method.
    /// </summary>
    private void LoadFile()
    {
        // The lock is static, so every instance in the process shares it, even ones that point at
        // different files.
        using var timedLock = TimedLock.Lock(mLock);
        // If the file is missing, the dictionary is left as it is. Entries saved earlier in this
        // process stay visible.
        if (!File.Exists(mConfigFile))
        {
            return;
        }

        try
        {
            // This replaces the whole in-memory dictionary with what is on disk. Unsaved in-memory
            // changes are lost.
            mFormSyncConfig = JsonUtils.FromJsonFile<IDictionary<Guid, FormSyncConfig>>(mConfigFile);
            if (mFormSyncConfig == null)
            {
                // An empty or "null" JSON file yields null here. Later lookups need a dictionary
                // instead.
                mFormSyncConfig = new Dictionary<Guid, FormSyncConfig>();
            }
        }
        catch (Exception e)
        {
            mLogger.LogError(e, "FormSyncConfigDao not configured correctly");
            // A file that cannot be read leaves the configs loaded earlier in place, so callers
            // keep their StartTime and LastEntryId.
            mFormSyncConfig ??= new Dictionary<Guid, FormSyncConfig>();
        }
    }

    /// <summary>
    /// Save File Method.
    /// </summary>
    private void SaveFile()
    {
        // Taking the same lock as LoadFile means a save never interleaves with a reload.
        using var timedLock = TimedLock.Lock(mLock);
        JsonUtils.ToJsonFile(mFormSyncConfig, mConfigFile);
    }

    /// <summary>
    /// Create a FormSyncConfigDao instance 
    /// </summary>
    /// <param name="configFile">File Path</param>
    public FormSyncConfigDao(string configFile)
    {
        mConfigFile = configFile;
        // Starting empty lets Get work before any file exists.
        mFormSyncConfig = new Dictionary<Guid, FormSyncConfig>();
    }

    #region Implementation of IFormSyncConfigDao

    /// <summary>
    /// Save or update a wordpress sync.
    /// </summary>
    /// <param name="formSyncConfig">form Sync config</param>
    public void SaveOrUpdate(FormSyncConfig formSyncConfig)
    {
        if (formSyncConfig == null)
        {
            throw new ArgumentNullException(nameof(formSyncConfig));
        }
        if (formSyncConfig.Id == Guid.Empty)
        {
            throw new ArgumentOutOfRangeException(nameof(formSyncConfig), "id mustn't be Guid.Empty");
        }

        // The id is the key, so saving again with the same id replaces the earlier entry.
        mFormSyncConfig[formSyncConfig.Id] = formSyncConfig;
        SaveFile();
    }

    /// <summary>
    /// Get a wordpress sync.
    /// </summary>
    /// <param name="id">The id of form Sync config.</param>
    public FormSyncConfig Get(Guid id)
    {
        // This reloads from disk on every call, so changes made to the file by hand are picked up.
        LoadFile();
        if (!mFormSyncConfig.TryGetValue(id, out var config))
        {
            // An unknown id gets a fresh config that is not stored. It is only persisted once
            // SaveOrUpdate is called.
            config = new FormSyncConfig() { Id = id};
        }
        return config;
    }

    #endregion
}
