/*
 * Declares one trigger method for each event args type used by the account event contract: account
 * changed, token changed and sync status management.
 */
namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface ISyncAccountEventTriggerService
	{
		void TriggerAccountChanged(AccountChangedEventArgs accountChangedEventArgs); // method
		void TriggerTokenChanged(TokenChangedEventArgs tokenChangedEventArgs); // method
		void TriggerAccountSyncStatusManageEvent(AccountSyncStatusManageEventArgs accountSyncStatusManageEventArgs); // method
	}
}
