using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// Sync persistentDataService
    /// </summary>
    public class SyncPersistentService : ISyncPersistentService
    {
        /// <summary>
        /// serverSettingDao
        /// </summary>
        private readonly IServerSettingDao serverSettingDao;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncPersistentService"/> class. 
        /// </summary>
        /// <param name="serverSettingDao">server setting dao</param>
        public SyncPersistentService(IServerSettingDao serverSettingDao)
        {
            this.serverSettingDao = serverSettingDao;
        }

        /// <summary>
        /// Get persistent data.
        /// </summary>
        /// <param name="key">the key</param>
        /// <returns>the value and version</returns>
        public async Task<(string Value, int Version)> GetPersistentData(string key)
        {
            // Keeps the method async without real awaiting; exceptions below surface through the
            // returned task, not at call time.
            await Task.CompletedTask;
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentNullException(nameof(key));
            }

            var serverSetting = this.serverSettingDao.Get(key);
            if (serverSetting == null)
            {
                // A missing key reads as version 0, which matches the version UpdatePersistentData
                // expects when creating a key.
                return (null, 0);
            }

            return (serverSetting.Value, serverSetting.Version);
        }

        /// <summary>
        /// Update the persistent data.
        /// </summary>
        /// <param name="key">the key</param>
        /// <param name="value">the value</param>
        /// <param name="version">the version of value</param>
        /// <param name="checkVersion">check version</param>
        /// <returns>value/version</returns>
        public async Task<(string Value, int Version)> UpdatePersistentData(string key, string value, int version, bool checkVersion = true)
        {
            await Task.CompletedTask;
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentNullException(nameof(key));
            }

            var serverSetting = this.serverSettingDao.Get(key);
            if (serverSetting == null)
            {
                // Creating a key with version checking needs version 0, so two writers that both
                // saw no key cannot both be treated as fresh unless they pass 0.
                if (checkVersion && version != 0)
                {
                    throw new ApplicationException("The version is mismatch.");
                }

                // Version is left unset; the value returned by SaveOrUpdate gives the stored
                // version.
                var setting = new ServerSetting { Key = key, Value = value };
                setting = this.serverSettingDao.SaveOrUpdate(setting);
                return (setting.Value, setting.Version);
            }

            // Optimistic concurrency: the caller must pass the version it last read, e.g. read
            // version 3, write with 3; if another write moved it to 4 this throws.
            if (checkVersion && serverSetting.Version != version)
            {
                // Get and SaveOrUpdate are separate calls, so the check and the write are not one
                // atomic step here.
                throw new ApplicationException("The version is mismatch.");
            }

            serverSetting.Value = value;
            // The returned version comes from the saved entity, so the caller should use it for
            // its next update.
            serverSetting = this.serverSettingDao.SaveOrUpdate(serverSetting);

            return (serverSetting.Value, serverSetting.Version);
        }

        /// <summary>
        /// Delete the persistent data.
        /// </summary>
        /// <param name="key">the key</param>
        public Task DeletePersistentData(string key)
        {
            // Unlike Get and Update, the key is not validated before deleting.
            this.serverSettingDao.Delete(key);
            return Task.CompletedTask;
        }
    }
}
