/*
 * Loads and saves per-account Microsoft 365 email sync state as JSON in a persistent store,
 * plugging into a generic sync service base. GetBaseSyncInfo reads that state, returns fresh empty
 * header info when nothing is stored, and flags whether the account version changed.
 * UpdateSyncInfo writes the state back under the same key.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
	public class Microsoft365EmailSyncService : DefaultSyncService<JalneLixEmailSyncHeaderInfo, Microsoft365EmailSyncHeaderInfo,Microsoft365EmailSyncInfo>, IMicrosoft365EmailSyncService
    {
		private readonly ISyncPersistentService _syncPersistentService;
		public Microsoft365EmailSyncService(
			IMicrosoft365EmailSyncEngineServiceFactory microsoft365EmailSyncEngineServiceFactory, 
			IMicrosoft365EmailSyncAccountInfoService microsoft365EmailSyncAccountInfoService, 
			ISyncPersistentService syncPersistentService) : base(microsoft365EmailSyncEngineServiceFactory, microsoft365EmailSyncAccountInfoService)
		{
			_syncPersistentService = syncPersistentService;
		}
		protected override async Task<Microsoft365EmailSyncInfo> GetBaseSyncInfo(AccountBase account)
		{
			// The cast throws InvalidCastException for any account that is not a
			// Microsoft365Account.
			var data = await this._syncPersistentService.GetPersistentData(this.SyncPersistentKey((Microsoft365Account)account));			
			// No stored value means a first sync, so both headers start empty and the account
			// counts as changed.
			if(data.Value == null)
            {
				return new Microsoft365EmailSyncInfo() { JalneLixSyncHeaderInfo = new JalneLixEmailSyncHeaderInfo(), ExternalSyncHeaderInfo = new Microsoft365EmailSyncHeaderInfo(), AccountVersion = account.Version, IsAccountChanged = true };
            }			
			var syncInfo = JsonUtils.FromJson<Microsoft365EmailSyncInfo>(data.Value);

			// Example: stored version 3 and account version 4 give AccountVersion 4 and
			// IsAccountChanged true; the new version is only saved when UpdateSyncInfo runs.
			if (syncInfo.AccountVersion != account.Version)
			{
				syncInfo.AccountVersion = account.Version;
				syncInfo.IsAccountChanged = true;
			}
			else
			{
				syncInfo.IsAccountChanged = false;
			}							
			return syncInfo;			
		}
		protected override async Task UpdateSyncInfo(AccountBase account, Microsoft365EmailSyncInfo syncInfo)
		{
			var persistedData = JsonUtils.ToJson<Microsoft365EmailSyncInfo>(syncInfo);
			await this._syncPersistentService.UpdatePersistentData(this.SyncPersistentKey((Microsoft365Account)account), persistedData, 0, false);
		}
		protected override string GetEntityTypeName()
		{
			return "Microsoft Email";
		}

		/// <summary>
		/// Reads and writes share this key, so each email address has exactly one stored state.
		/// </summary>
		private string SyncPersistentKey(Microsoft365Account account)
		{
			return $"Email.{account.EmailAddress}.Email";
		}
	}
}
