/*
 * Caches one SMS setting, read from the server setting store under a fixed key, with its parsed
 * value kept in memory. Get returns the cached value without locking once a row is cached;
 * otherwise it locks, checks again, loads the row and parses its JSON. SaveOrUpdate writes the
 * serialized setting, then clears the cache and reloads it through Get. Delete removes the row and
 * clears the cache.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Module
{
	public class SMSSettingService : ISMSSettingService
	{
		private readonly string _key = ServerSettingKeys.SMSSetting;
		private readonly IServerSettingDao _serverSettingDao;
		private readonly object _lockObj = new object();
		/// <summary>
		/// A non-null row marks the cache as filled and lets Get skip the lock; null means the next
		/// Get reads the store.
		/// </summary>
		private volatile ServerSetting _serverSetting;
		private SMSSetting _value;

		public SMSSettingService(IServerSettingDao serverSettingDao)
		{
			_serverSettingDao = serverSettingDao;
		}

		[Transaction(ReadOnly = true)]
		
		public async Task<SMSSetting> Get()
		{
			// No await yields here, so the rest of the method runs synchronously on the caller.
			await System.Threading.Tasks.Task.CompletedTask;
			if (_serverSetting != null)
				return _value;
			using (TimedLock.Lock(_lockObj))
			{
				if (_serverSetting != null)
					return _value;
				var serverSetting = _serverSettingDao.Get(_key);
				// A missing row is not cached, so every Get queries the store again until a
				// setting is saved.
				if (serverSetting == null)
					return null;
				// The value is filled before the row is cached, so the unlocked check never sees the row without it.
				_value = serverSetting.Value?.FromJson<SMSSetting>();
				_serverSetting = serverSetting;
				return _value;
			}
		}

		
		[Transaction(IsolationLevel.RepeatableRead)]
		public async Task<SMSSetting> SaveOrUpdate(SMSSetting smsSetting)
		{
			if (smsSetting == null)
				throw new ArgumentNullException(nameof(smsSetting));
			var serverSetting = new ServerSetting
			{
				Key = _key,
				Value = smsSetting.ToJson()
			};
			_serverSettingDao.SaveOrUpdate(serverSetting);
			using (TimedLock.Lock(_lockObj))
			{
				_serverSetting = null;
				_value = null;
				// The cache was just cleared, so Get rereads the saved row and returns the stored
				// setting.
				return await Get();
			}
		}

		
		[Transaction(IsolationLevel.RepeatableRead)]
		public async System.Threading.Tasks.Task Delete()
		{
			await System.Threading.Tasks.Task.CompletedTask;
			// The cache is cleared so Get reloads from the store.
			_serverSettingDao.Delete(_key);
			using (TimedLock.Lock(_lockObj))
			{
				_serverSetting = null;
				_value = null;
			}
		}
	}
}
