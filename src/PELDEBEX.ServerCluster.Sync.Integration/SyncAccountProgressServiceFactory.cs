/*
 * Gives each account ID its own progress log, created the first time it is asked for and cached
 * after that. It removes a cached log when the account-changed event reports a delete. Get and the
 * event handler both lock on the factory instance, so a lookup, a creation and a removal never run
 * at the same time.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public class SyncAccountProgressServiceFactory : ISyncAccountProgressServiceFactory
	{
		private readonly IDictionary<Guid, ISyncAccountProgressService> _accountWiseSyncAccountProgressService;
		private readonly IAccountService _accountService;

		public SyncAccountProgressServiceFactory(ISyncAccountEventService syncAccountEventService, IAccountService accountService)
		{
			_accountService = accountService;
			_accountWiseSyncAccountProgressService = new Dictionary<Guid, ISyncAccountProgressService>();
			// After this subscription, every account change reaches the handler, but only deletes
			// change the cache.
			syncAccountEventService.AccountChangedEvent += OnAccountModifyEvent;
		}

		private void OnAccountModifyEvent(object sender, AccountChangedEventArgs e)
		{
			if (e.OperationType != OperationType.Delete)
			{
				return;
			}

			lock (this)
			{
				if (_accountWiseSyncAccountProgressService.ContainsKey(e.Account.Id))
				{
					_accountWiseSyncAccountProgressService.Remove(e.Account.Id);
				}
			}
		}

		/// <inheritdoc />
		public ISyncAccountProgressService Get(Guid accountId)
		{
			lock (this)
			{
				// Find key if found then return the relative cached object
				if (_accountWiseSyncAccountProgressService.TryGetValue(accountId, out var syncAccountProgressService))
				{
					return syncAccountProgressService;
				}

				// The account is looked up only when no log is cached, so an ID that is already
				// cached is returned without this check.
				var account = _accountService.Get(accountId);
				if (account == null)
				{
					// For an unknown ID nothing is cached, so each later call looks the account up
					// again.
					throw new ApplicationException("Invalid AccountId!");
				}

				// Assign SyncAccountProgressService object into  dictionary
				_accountWiseSyncAccountProgressService[accountId] = new SyncAccountProgressService();

				return _accountWiseSyncAccountProgressService[accountId];
			}
		}
	}
}
