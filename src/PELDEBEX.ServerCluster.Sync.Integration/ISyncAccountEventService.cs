/*
 * Declares an Initialize method next to three EventHandler events: account changed, token changed
 * and account sync status management.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface ISyncAccountEventService
	{
		void Initialize(); // method
		event EventHandler<AccountChangedEventArgs> AccountChangedEvent; // event
		event EventHandler<TokenChangedEventArgs> TokenChangedEvent; // event
		event EventHandler<AccountSyncStatusManageEventArgs> AccountSyncStatusManageEvent; // event
	}
}
