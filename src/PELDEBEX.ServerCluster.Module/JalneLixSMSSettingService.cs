/*
 * Loads, caches, saves and deletes one JSON settings record kept under a fixed key through the
 * server-setting DAO. Get reads and deserializes the record once, decrypting the access secret,
 * then serves the cached object until SaveOrUpdate or Delete clears the cache under the same lock.
 * Storage holds the secret only in encrypted form.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using Spring.Transaction;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Module
{
    public class JalneLixSMSSettingService : IJalneLixSMSSettingService
    {
        private readonly string _key;
        private readonly IServerSettingDao _serverSettingDao;

        private readonly object _syncLock;

        /// <summary>
        /// Serves as the loaded flag: non-null means _jalneLixSMSSetting holds the cached result,
        /// which may itself be null.
        /// </summary>
        private volatile ServerSetting _serverSetting;
        private JalneLixSMSSetting _jalneLixSMSSetting;

        public JalneLixSMSSettingService(IServerSettingDao serverSettingDao)
        {
            _key = "JalneLixSMSSetting";
            _serverSettingDao = serverSettingDao;

            _syncLock = new object();
        }

        [Transaction(ReadOnly = true)]
        public async Task<JalneLixSMSSetting> Get()
        {
            await System.Threading.Tasks.Task.CompletedTask;
            // This lock-free fast path is safe because reading the volatile flag first makes the
            // earlier write of _jalneLixSMSSetting visible.
            if (_serverSetting != null)
            {
                return _jalneLixSMSSetting;
            }

            using (TimedLock.Lock(_syncLock))
            {
                if (_serverSetting != null)
                {
                    return _jalneLixSMSSetting;
                }

                var serverSetting = _serverSettingDao.Get(_key);

                // A missing record is not cached, so every later Get queries the DAO again until
                // the record exists.
                if (serverSetting == null)
                {
                    return null;
                }

                // A record whose Value is null yields null, and that null is cached as the result.
                var jalneLixSMSSetting = serverSetting.Value?.FromJson<JalneLixSMSSetting>();
                if (jalneLixSMSSetting != null)
                {
                    jalneLixSMSSetting.AccessSecret = Encryption.DecryptRegistry(jalneLixSMSSetting.EncryptedAccessSecret);
                }

                _jalneLixSMSSetting = jalneLixSMSSetting;
                // The flag is set last so the fast path never sees it before the setting is
                // assigned.
                _serverSetting = serverSetting;
                return jalneLixSMSSetting;
            }
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public async Task<JalneLixSMSSetting> SaveOrUpdate(JalneLixSMSSetting jalneLixSMSSetting)
        {
            await System.Threading.Tasks.Task.CompletedTask;
            if (jalneLixSMSSetting == null)
            {
                throw new ArgumentNullException(nameof(jalneLixSMSSetting));
            }

            // This mutates the caller's object: only the encrypted secret reaches ToJson, because
            // the plaintext is cleared first.
            jalneLixSMSSetting.EncryptedAccessSecret = Encryption.EncryptRegistry(jalneLixSMSSetting.AccessSecret);
            jalneLixSMSSetting.AccessSecret = null;

            var serverSetting = new ServerSetting() { Key = _key, Value = jalneLixSMSSetting.ToJson() };
            _serverSettingDao.SaveOrUpdate(serverSetting);

            // The cache is reset after the write and reloaded, so the method returns a freshly
            // deserialized object with AccessSecret decrypted, not the instance passed in.
            using (TimedLock.Lock(_syncLock))
            {
                _serverSetting = null;
                _jalneLixSMSSetting = null;

                return await Get();
            }
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public async System.Threading.Tasks.Task Delete()
        {
            await System.Threading.Tasks.Task.CompletedTask;
            // The in-memory cache is cleared so Get reloads from the store.
            _serverSettingDao.Delete(_key);

            using (TimedLock.Lock(_syncLock))
            {
                _serverSetting = null;
                _jalneLixSMSSetting = null;
            }
        }
    }
}
